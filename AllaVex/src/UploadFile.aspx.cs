/*
 * Page whose Page_Load redirects every request to a download location. Delete_Files removes files
 * older than 50 hours from a folder whose path is the content of CustomerFiles.txt.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AllaVex
{
    public class UploadFile : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblMessage;
        protected TextBox txtPackNumber;
        protected FileUpload FileUpLoad1;
        protected Button btnUpload;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(string) ends the response here, so no button event is processed
            // after it.
            Response.Redirect("https://dl.site.example/download-center/01-CustomerFiles/");
        }

        protected void UploadBtn_Click(object sender, EventArgs e)
        {
        }

        private void Delete_Files()
        {
            // The file's entire text is used as the folder path without trimming, so any
            // surrounding whitespace or newline becomes part of the path.
            string pathForSave = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomerFiles.txt"));

            string[] filePaths = System.IO.Directory.GetFiles(pathForSave);
            foreach (string f in filePaths) 
            {
                // Errors on one file are swallowed, so the loop goes on with the remaining files.
                try
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(f);
                    // Uses the local creation time. A file created 51 hours ago is deleted, and
                    // one created 49 hours ago is kept.
                    if (fi.CreationTime < DateTime.Now.AddHours(-50)) 
                    {
                        fi.Delete();
                    }
                    
                }
                catch (Exception) { }
            }
           
        
        }
    }
}
