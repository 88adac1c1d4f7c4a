/*
 * Shows a popup with a title, a list of choice buttons built at runtime, and optional cancel and
 * destruction labels, and closes with the chosen text as its result. Callers construct it, call
 * SetupParamList to build the buttons, then can use GetHeight, which sizes the popup from the
 * stored button count.
 */
using CommunityToolkit.Maui.Views;

namespace ENST;

public partial class ActionSheetPopup : Popup
{
    public int TITLE_HEIGHT = 60;
    public int ITEM_HEIGHT = 44;
    public int FOOTER_HEIGHT = 76;

    private string[] _buttons = null;
    private bool _isBtnPressed = false;

    public ActionSheetPopup()
	{
        InitializeComponent();
	}

    public ActionSheetPopup(string title, string cancel, string destruction)
    {
        InitializeComponent();

        if (title != null) titleLabel.Text = title;
        // The cancel label shows only when both cancel and destruction are given; otherwise it is
        // hidden.
        if (cancel != null)
        {
            if (destruction != null)
                cancelLabel.Text = cancel;
            else
                cancelLabel.IsVisible = false;
        }
        else
        {
            cancelLabel.IsVisible = false;
        }

        if (destruction != null)
            destructionLabel.Text = destruction;
        else
            destructionLabel.IsVisible = false;
    }

    public bool SetupParamList(params string[] buttons)
    {        
        // An empty array returns false and keeps the existing buttons; a null array throws here.
        if (buttons.Length == 0) return false;

        // Clear previous select area
        buttonsArea.Children.Clear();

        foreach(string button in buttons)
        {
            var layout = CreateSelectItemArea(button);
            buttonsArea.Children.Add(layout);
        }

        _buttons = buttons;

        return true;
    }

    private StackLayout CreateSelectItemArea(string button)
    {
        var layout = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, Padding = 5, Margin = 1 };

        var label = new Label { Text = button, TextColor = Colors.Black, FontAttributes = FontAttributes.Bold, FontSize = 15, HeightRequest = 20, Padding = new Thickness(5, 1, 10, 1)};

        var btn = new Button { Text = button, TextColor = Colors.Black, WidthRequest = 240, HeightRequest = 32 };
        // Only the first press closes the popup with that button's text. The flag is never reset,
        // so later presses are ignored.
        btn.Pressed += (s, e) => { if (_isBtnPressed == true) return; _isBtnPressed = true; Close(button); };

        layout.Children.Add(btn);

        return layout;
    }

    public double GetHeight()
    {
        // Returns -1 until SetupParamList has stored buttons; for example, three buttons give 60 +
        // 44*3 + 76 = 268.
        var height = -1;
        if (_buttons != null && _buttons.Length > 0)
        {
            height = TITLE_HEIGHT + ITEM_HEIGHT * _buttons.Length + FOOTER_HEIGHT;
        }

        return height;
    }

    protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
    }

    private void Cancel_Clicked(object sender, EventArgs e)
    {
        // The result is the label's current text.
        Close(cancelLabel.Text);
    }

    private void Destruction_Clicked(object sender, EventArgs e)
    {
        Close(destructionLabel.Text);
    }
}
