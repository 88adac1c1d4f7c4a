// Starts the Network Setting Tool once through the host example (HeadlessHost) in a fresh folder,
// and drives its pages as a user would: clicking buttons by their text, filling entries, choosing
// picker items. Button texts are the resource keys, whose values are the keys' own names.
using ENST.Host;
using Xunit;

namespace ENST.Tests;

public sealed class Enst : IAsyncLifetime
{
    public readonly string Root = Directory.CreateTempSubdirectory("enst").FullName;
    public HeadlessHost Host = null!;
    public string SaveFolder => Path.Combine(Root, "save");

    public Enst()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        Environment.SetEnvironmentVariable("EOS_CAMERA_DIR", Directory.CreateDirectory(Path.Combine(Root, "camera")).FullName);
        Environment.SetEnvironmentVariable("ENST_WLAN_NETWORKS", "Lab:40;Office:80");
        Directory.CreateDirectory(SaveFolder);
    }

    public Task InitializeAsync() => Restart(false);

    /// <summary>Closes the window if open (the app saves its data) and starts the app anew.</summary>
    public async Task Restart(bool close = true)
    {
        if (close)
        {
            await Host.CloseAsync();
            DataManager.Instance.SettingDataStore.DataList.Clear();
            DataManager.Instance.NwstBoxDataStore.DataList.Clear();
            DataManager.Instance.ActsBoxDataStore.DataList.Clear();
        }
        Host = new HeadlessHost(SaveFolder);
        Host.Alert = a => { Alerts.Add(a.Title + ": " + a.Message); return a.Accept != null; };
        await Host.StartAsync();
    }

    public Task DisposeAsync() => Host.CloseAsync();

    public Page Page => ((NavigationPage)Host.Window.Page!).CurrentPage;

    public T Find<T>(Func<T, bool> match) where T : Element
        => ((IVisualTreeElement)Page).GetVisualTreeDescendants().OfType<T>().First(match);

    public T Named<T>(string name) where T : Element => Find<T>(e => e.StyleId == name);

    /// <summary>What the alerts said, newest last.</summary>
    public readonly List<string> Alerts = new();

    /// <summary>Clicks the first visible, enabled button with this text (inside the named view, if
    /// given) and lets the UI finish its work.</summary>
    public Task Click(string text, string? inside = null) => Ui(() =>
    {
        var root = inside == null ? (Element)Page : Named<Element>(inside);
        var buttons = ((IVisualTreeElement)root).GetVisualTreeDescendants().OfType<Button>().ToList();
        var button = buttons.FirstOrDefault(b => b.Text == text && b.IsEnabled && b.IsVisible)
            ?? throw new InvalidOperationException($"No button {text} on {Page.GetType().Name}: "
                + string.Join(", ", buttons.Select(b => $"{b.Text}{(b.IsEnabled ? "" : "(disabled)")}{(b.IsVisible ? "" : "(hidden)")}"))
                + "; alerts: " + string.Join(" | ", Alerts));
        button.SendClicked();
    });

    /// <summary>Chooses the item shown as this text (or starting with it and a space) in the
    /// visible picker that offers it.</summary>
    public Task Choose(string item) => Ui(() =>
    {
        bool Match(string shown) => shown == item || shown.StartsWith(item + " ");
        var p = Find<Picker>(p => p.IsVisible && p.GetItemsAsArray().Any(Match));
        p.SelectedIndex = p.GetItemsAsArray().ToList().FindIndex(Match);
    });

    /// <summary>Types into an entry and leaves it.</summary>
    public Task Type(string entryName, string text) => Ui(() =>
    {
        var entry = Named<Entry>(entryName);
        entry.Text = text;
        ((IView)entry).IsFocused = true;
        ((IView)entry).IsFocused = false;
    });

    /// <summary>Picks this row in the page's list.</summary>
    public Task Pick(int row) => Ui(() =>
    {
        var list = Find<ListView>(l => true);
        list.SelectedItem = ((System.Collections.IList)list.ItemsSource)[row];
    });

    /// <summary>The clipboard's text, as the host holds it.</summary>
    public Task<string?> Clipboard() => Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.GetTextAsync();

    public Task Ui(Action action) => Settle(Host.RunAsync(action));

    async Task Settle(Task work)
    {
        await work;
        for (int i = 0; i < 5; i++) await Host.RunAsync(() => { });
    }

    public async Task Until(Func<bool> done, int ms = 20000)
    {
        var end = DateTime.Now.AddMilliseconds(ms);
        bool ok = false;
        while (!(ok = await RunOnUi(done)) && DateTime.Now < end) await Task.Delay(50);
        Assert.True(ok, "timed out");
    }

    public async Task<T> RunOnUi<T>(Func<T> f)
    {
        T r = default!;
        await Host.RunAsync(() => { r = f(); });
        return r;
    }
}

[CollectionDefinition("enst")]
public class EnstCollection : ICollectionFixture<Enst> { }
