/*
 * Holds the default NIF file name as a constant; there is no other logic.
 */
namespace ENST
{
    //各toolで使用できるファイルの管理を行うクラス
    public class NifFileManager
    {
        public const string DefaultNifFileName = "WFTSETPC.NIF";

        public NifFileManager()
        {
        }
    }
}
