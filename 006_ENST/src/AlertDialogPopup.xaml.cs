/*
 * Shows a popup with a title, message, accept button and optional cancel button, and estimates its
 * height from the message. Closing yields true or false when cancel is shown, and null when only
 * accept is.
 */
using CommunityToolkit.Maui.Views;

namespace ENST;

public partial class AlertDialogPopup : Popup
{
    private const double PopupWidth = 420;
    private const double HeaderHeight = 56;
    private const double FooterHeight = 72;
    private const double LineHeight = 22;
    private const int EstimatedCharactersPerLine = 28;

    public AlertDialogPopup(string title, string message, string accept, string? cancel = null)
    {
        InitializeComponent();
        TitleLabel.Text = title;
        MessageLabel.Text = message;
        AcceptButton.Text = accept;

        // A null, empty or whitespace cancel label hides the cancel button.
        if (string.IsNullOrWhiteSpace(cancel))
        {
            CancelButton.IsVisible = false;
        }
        else
        {
            CancelButton.Text = cancel;
        }
    }

    public double GetPopupHeight()
    {
        var text = MessageLabel.Text ?? string.Empty;
        var linesByBreak = text.Split('\n').Length;
        var linesByWidth = 0;

        foreach (var line in text.Split('\n'))
        {
            // Each line counts at least one row. For example, a 60-character line gives
            // ceil(60/28) = 3 rows, so the height is 176 + 3 × 22 = 242.
            linesByWidth += Math.Max(1, (int)Math.Ceiling(line.Length / (double)EstimatedCharactersPerLine));
        }

        var estimatedLines = Math.Max(linesByBreak, linesByWidth);
        return 176 + (estimatedLines * LineHeight);
    }

    private void OnAcceptClicked(object? sender, EventArgs e)
    {
        // Accept returns true only in the two-button form.
        if (CancelButton.IsVisible)
        {
            Close(true);
        }
        else
        {
            Close(null);
        }
    }

    private void OnCancelClicked(object? sender, EventArgs e)
    {
        Close(false);
    }
}
