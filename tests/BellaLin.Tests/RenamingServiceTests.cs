/*
 * Checks RenamingService.GetRenamePath with rule "<12><17>". The new path keeps the card name's
 * MVI_ start and adds SequentialNumber padded to FigureNumber digits, with no extension. The
 * number advances with each call, so MVI_0042.MOV gives MVI_0005 and the next file gives MVI_0006.
 */
using System;
using System.IO;
using BellaLin;
using Xunit;

public class RenamingServiceTests
{
    [Fact]
    public void FileNamesTakeTheCardPrefixAndTheNextNumber()
    {
        string dir = Path.Combine(Path.GetTempPath(), "BellaLin.Tests.rename");
        Directory.CreateDirectory(dir);
        string file = Path.Combine(dir, "download.tmp");
        File.WriteAllText(file, "not an image");
        RenamingService service = new RenamingService { DestinationFolder = dir, RuleName = "<12><17>", SequentialNumber = 5, FigureNumber = 4 };
        DateTime shot = DateTime.MinValue;

        Assert.Equal(Path.Combine(dir, "MVI_0005"), service.GetRenamePath(file, "CF/DCIM/100EOS5D/MVI_0042.MOV", ref shot));
        Assert.Equal(Path.Combine(dir, "MVI_0006"), service.GetRenamePath(file, "CF/DCIM/100EOS5D/MVI_0043.MOV", ref shot));
    }
}
