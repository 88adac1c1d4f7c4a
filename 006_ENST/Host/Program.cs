// Host example: starts the Network Setting Tool with no screen. Alerts, action sheets, prompts and
// the file picker are answered on the console; files are saved to ENST_SAVE_DIR (default: the
// current folder). The window closes, and the app saves its data, when standard input ends.
using ENST.Host;

var host = new HeadlessHost(Environment.GetEnvironmentVariable("ENST_SAVE_DIR") ?? Environment.CurrentDirectory)
{
    Alert = a => Ask($"{a.Title}: {a.Message} [{a.Accept}/{a.Cancel}]") == a.Accept,
    ActionSheet = a => Ask($"{a.Title}: {string.Join(" | ", a.Buttons)} | {a.Cancel}"),
    Prompt = p => Ask($"{p.Title}: {p.Message}"),
    PickFile = o => Ask("File to open:"),
};
await host.StartAsync();
Console.WriteLine($"ENST started: {host.Window.Page?.GetType().Name} / {(host.Window.Page as NavigationPage)?.CurrentPage?.GetType().Name}");
while (Console.ReadLine() != null) { }
await host.CloseAsync();

static string? Ask(string question)
{
    Console.WriteLine(question);
    return Console.ReadLine();
}
