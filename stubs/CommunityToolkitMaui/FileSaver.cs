// Stand-in for CommunityToolkit.Maui's FileSaver (the package is not served here). Instead of a
// save dialog it writes the stream, from its start, into FileSaver.Folder, the folder the host
// names; with no folder set, saving fails as a cancelled dialog would.
namespace CommunityToolkit.Maui.Storage;

public interface IFileSaver
{
    Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default);
}

public sealed class FileSaver : IFileSaver
{
    public static IFileSaver Default { get; } = new FileSaver();

    /// <summary>Folder the saved files go to; set by the host.</summary>
    public static string? Folder { get; set; }

    public async Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken = default)
    {
        try
        {
            if (Folder == null)
                throw new OperationCanceledException("No folder was chosen to save " + fileName);
            string path = Path.Combine(Folder, fileName);
            if (stream.CanSeek)
                stream.Seek(0, SeekOrigin.Begin);
            await using var file = new FileStream(path, FileMode.Create);
            await stream.CopyToAsync(file, cancellationToken);
            return new FileSaverResult(path, null);
        }
        catch (Exception ex)
        {
            return new FileSaverResult(null, ex);
        }
    }
}

public record FileSaverResult(string? FilePath, Exception? Exception)
{
    public bool IsSuccessful => Exception == null;

    public void EnsureSuccess()
    {
        if (!IsSuccessful)
            throw Exception!;
    }
}
