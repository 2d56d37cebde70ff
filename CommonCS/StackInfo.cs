/*
 * Holds a file name and a method name as two plain strings, each starting empty rather than null.
 */
namespace CommonCS
{
    public class StackInfo
    {
        private string fileName;
        private string method;

        public StackInfo()
        {
            // The setters accept any value, so only a freshly built instance is sure to be
            // non-null.
            Method = string.Empty;
            FileName = string.Empty;
        }

        public string FileName
        {
            get => fileName;
            set => fileName = value;
        }

        public string Method
        {
            get => method;
            set => method = value;
        }
    }
}
