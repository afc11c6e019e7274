/*
 * Data holder for a request outcome, holding a success flag and a message.
 */
using System.Web;

namespace AllaVex.Classes.Remote
{
    public class Requeast
    {
        public bool RequestIsOk { get; set; }
        public string ResMessage { get; set; }
    }
}
