/*
 * Holds a single string in a settable Name property, set from the constructor argument.
 */
namespace ENST {
    /// <summary>
    /// 文字列格納用
    /// </summary>
    public class CommonPickerListName {

        private string _data;

        public CommonPickerListName(string inStr) {
            Name = inStr;
        }

        public string Name { get; set; }
    }
}
