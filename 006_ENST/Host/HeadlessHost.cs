// The part of a MAUI host that a platform gives an app, for ENST with no screen: a UI thread with
// a dispatcher, the Essentials services the app calls (device and app info, clipboard, file
// picker), alert/action-sheet/prompt presenters, and a window and navigation handler that finish
// navigations at once. It builds the MauiApp, creates the window with the first page, and calls
// App.TerminateApp when the window closes, as the desktop platform hosts do.
using System.Collections.Concurrent;
using System.Reflection;
using CommunityToolkit.Maui.Storage;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Storage;

namespace ENST.Host;

public sealed class HeadlessHost : IDispatcher, IDispatcherProvider
{
    readonly BlockingCollection<Action> queue = new();
    readonly Thread uiThread;
    string? clipboard;

    /// <summary>Answers an alert: true for accept.</summary>
    public Func<AlertArguments, bool> Alert = a => a.Accept != null;
    /// <summary>Picks a button of an action sheet.</summary>
    public Func<ActionSheetArguments, string?> ActionSheet = a => a.Cancel;
    /// <summary>Answers a prompt, null for cancel.</summary>
    public Func<PromptArguments, string?> Prompt = p => null;
    /// <summary>The file the user picks, null for cancel.</summary>
    public Func<PickOptions?, string?> PickFile = o => null;

    public App App { get; private set; } = null!;
    public Window Window { get; private set; } = null!;

    /// <param name="saveFolder">Folder the file saver writes to (the user's choice in a save dialog).</param>
    public HeadlessHost(string saveFolder)
    {
        FileSaver.Folder = saveFolder;
        uiThread = new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext(this));
            foreach (var action in queue.GetConsumingEnumerable())
                action();
        }) { IsBackground = true, Name = "UI" };
        uiThread.Start();
    }

    /// <summary>Builds the app and shows its first page.</summary>
    public Task StartAsync() => RunAsync(() =>
    {
        DispatcherProvider.SetCurrent(this);
        SetService("Microsoft.Maui.Devices.DeviceInfo", new DeviceInfoService());
        SetService("Microsoft.Maui.ApplicationModel.AppInfo", new AppInfoService());
        SetService("Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard", new ClipboardService(this));
        SetService("Microsoft.Maui.Storage.FilePicker", new FilePickerService(this));

        MauiApp mauiApp = MauiProgram.CreateMauiApp();
        var services = new ServiceCollection();
        services.AddKeyedSingleton<Func<Page, AlertArguments, Task<bool>>>("Microsoft.Maui.Controls.DisplayAlert", (_, _) => (p, a) => Task.FromResult(Alert(a)));
        services.AddKeyedSingleton<Func<Page, ActionSheetArguments, Task<string?>>>("Microsoft.Maui.Controls.DisplayActionSheet", (_, _) => (p, a) => Task.FromResult(ActionSheet(a)));
        services.AddKeyedSingleton<Func<Page, PromptArguments, Task<string?>>>("Microsoft.Maui.Controls.DisplayPrompt", (_, _) => (p, a) => Task.FromResult(Prompt(a)));
        var context = new MauiContext(services.BuildServiceProvider());

        App = (App)mauiApp.Services.GetRequiredService<IApplication>();
        Window = (Window)((IApplication)App).CreateWindow(new ActivationState(context));
        Window.Handler = new Handler(context);
        ((IWindow)Window).Created();
        ((IWindow)Window).Activated();
        Window.Page!.Handler = new Handler(context);
    });

    /// <summary>Closes the window: the app saves its data.</summary>
    public Task CloseAsync() => RunAsync(() =>
    {
        ((IWindow)Window).Destroying();
        App.TerminateApp();
    });

    /// <summary>Runs work on the UI thread; the task ends when the work, and what it awaits, ends.</summary>
    public Task RunAsync(Func<Task> work)
    {
        var done = new TaskCompletionSource();
        Dispatch(async () =>
        {
            try { await work(); done.SetResult(); }
            catch (Exception ex) { done.SetException(ex); }
        });
        return done.Task;
    }

    public Task RunAsync(Action work) => RunAsync(() => { work(); return Task.CompletedTask; });

    /// <summary>Essentials keep their platform services behind internal setters.</summary>
    static void SetService(string type, object service)
    {
        Type t = typeof(Microsoft.Maui.Devices.DeviceInfo).Assembly.GetType(type)!;
        (t.GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)
            ?? t.GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic))!.Invoke(null, new[] { service });
    }

    // IDispatcher / IDispatcherProvider: one dispatcher, the UI thread's.
    public bool IsDispatchRequired => Thread.CurrentThread != uiThread;
    public bool Dispatch(Action action) { queue.Add(action); return true; }
    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => queue.Add(action));
        return true;
    }
    public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
    public IDispatcher? GetForCurrentThread() => this;

    sealed class UiContext(HeadlessHost host) : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object? state) => host.Dispatch(() => d(state));
        public override void Send(SendOrPostCallback d, object? state)
        {
            if (host.IsDispatchRequired) host.RunAsync(() => d(state)).Wait(); else d(state);
        }
    }

    /// <summary>Handler of the window and the navigation page: no platform view, navigations done at once.</summary>
    sealed class Handler(IMauiContext context) : IViewHandler
    {
        public IMauiContext? MauiContext { get; private set; } = context;
        public IElement? VirtualView { get; private set; }
        IView? IViewHandler.VirtualView => VirtualView as IView;
        public object? PlatformView => null;
        public object? ContainerView => null;
        public bool HasContainer { get => false; set { } }
        public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
        public void SetVirtualView(IElement view) => VirtualView = view;
        public void UpdateValue(string property) { }
        public void Invoke(string command, object? args)
        {
            if (command == nameof(IStackNavigation.RequestNavigation) && args is NavigationRequest request)
                ((IStackNavigation)VirtualView!).NavigationFinished(request.NavigationStack);
        }
        public void DisconnectHandler() { }
        public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
        public void PlatformArrange(Rect frame) { }
    }

    sealed class DeviceInfoService : Microsoft.Maui.Devices.IDeviceInfo
    {
        public string Model => "headless";
        public string Manufacturer => "";
        public string Name => Environment.MachineName;
        public string VersionString => Environment.OSVersion.VersionString;
        public Version Version => Environment.OSVersion.Version;
        public DevicePlatform Platform => DevicePlatform.Create(Environment.OSVersion.Platform.ToString());
        public DeviceIdiom Idiom => DeviceIdiom.Desktop;
        public DeviceType DeviceType => DeviceType.Virtual;
    }

    sealed class AppInfoService : IAppInfo
    {
        static readonly AssemblyName App = typeof(ENST.App).Assembly.GetName();
        public string PackageName => App.Name!;
        public string Name => App.Name!;
        public string VersionString => App.Version!.ToString();
        public Version Version => App.Version!;
        public string BuildString => Build.BuildNumber.ToString();
        public void ShowSettingsUI() { }
        public AppTheme RequestedTheme => AppTheme.Unspecified;
        public AppPackagingModel PackagingModel => AppPackagingModel.Unpackaged;
        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
    }

    sealed class ClipboardService(HeadlessHost host) : IClipboard
    {
        public bool HasText => !string.IsNullOrEmpty(host.clipboard);
        public event EventHandler<EventArgs>? ClipboardContentChanged;
        public Task SetTextAsync(string? text)
        {
            host.clipboard = text;
            ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }
        public Task<string?> GetTextAsync() => Task.FromResult(host.clipboard);
    }

    sealed class FilePickerService(HeadlessHost host) : IFilePicker
    {
        public Task<FileResult?> PickAsync(PickOptions? options = null)
            => Task.FromResult(host.PickFile(options) is string path ? new FileResult(path) : null);
        public async Task<IEnumerable<FileResult?>> PickMultipleAsync(PickOptions? options = null)
            => new[] { await PickAsync(options) };
    }
}
