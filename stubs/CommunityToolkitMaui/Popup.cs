// Stand-in for CommunityToolkit.Maui's Popup (the package is not served here): a content view
// that a page shows and that closes itself with a result. Only the members 006 calls.
[assembly: Microsoft.Maui.Controls.XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui.Views;

public class Popup : ContentView
{
    readonly TaskCompletionSource<object?> result = new();

    /// <summary>The value the popup was closed with.</summary>
    public Task<object?> Result => result.Task;

    public void Close(object? result = null) => this.result.TrySetResult(result);
}
