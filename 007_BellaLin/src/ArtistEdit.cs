using System.Windows.Forms;
namespace BellaLin
{
    public class ArtistEdit : CopyrightEdit
    {
        public ArtistEdit()
        {
            isArtist = true;

        }
    }
}
