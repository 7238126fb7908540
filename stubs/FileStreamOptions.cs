// Stand-in for .NET 6's FileStreamOptions and StreamWriter(string, Encoding, FileStreamOptions),
// which Mono's class library lacks: the writer opens a FileStream with the options' Mode, Access
// and Share.
using System.IO;
using System.Text;

public class FileStreamOptions
{
    public FileMode Mode;
    public FileAccess Access;
    public FileShare Share;
}

public class StreamWriter : System.IO.StreamWriter
{
    public StreamWriter(string path, Encoding encoding, FileStreamOptions options)
        : base(new FileStream(path, options.Mode, options.Access, options.Share), encoding)
    {
    }
}
