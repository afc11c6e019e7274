/*
 * Data holder returning a file's bytes together with a result message.
 */
using System.Web;

namespace AllaVex.Classes.Remote
{
    public class RemoteFile
    {
        public string ResMessage { get; set; }
        public byte[] File { get; set; }
    }
}
