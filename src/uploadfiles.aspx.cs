using System;
using System.Configuration;
using System.IO;
using System.Web.Script.Serialization;
using System.Web.SessionState;


public partial class service_UploadFiles : System.Web.UI.Page, IRequiresSessionState
{

    JavaScriptSerializer js = new JavaScriptSerializer();
    public static string ImageUploadPath = ConfigurationManager.AppSettings["FilePath"];



    protected void Page_Load(object sender, EventArgs e)
    {
        VisualInsight.User currentUser = Session["User"] as VisualInsight.User;            
        try
        {          
        if (Request.Files["file"] != null)
        {
            string folderName = "U" + currentUser.userid;
            if (System.IO.Directory.Exists(ImageUploadPath + folderName) == false)
            {
                System.IO.Directory.CreateDirectory(ImageUploadPath + folderName);
            }

            ulong ProjectCount = Convert.ToUInt64(Request.Form["hdnProjectCount"].ToString());
            string subFolder = Request.Form["hdnFolderName"].ToString();

            
            // Files go to the folder after the sent count, e.g. count 3 gives PRO4; FilePath must
            // end with a separator.
            string filePath = ImageUploadPath + folderName + "\\PRO" + (ProjectCount + 1);
            

            if (System.IO.Directory.Exists(filePath) == false)
            {
                System.IO.Directory.CreateDirectory(filePath);
            }

            //상세화면이미지 업로드
            if (subFolder != "")
            {
                // Only the name part of the client path is kept.
                string fileName = Path.GetFileName(Request.Files["file"].FileName);
                string DetailPath = filePath + "\\" + subFolder;
                // A subfolder that resolves outside the project folder ends the request with
                // nothing written.
                if (!IsInsideFolder(filePath, DetailPath))
                {
                    return;
                }
                if (System.IO.Directory.Exists(DetailPath) == false)
                {
                    System.IO.Directory.CreateDirectory(DetailPath);
                }
                Request.Files["file"].SaveAs(DetailPath + "\\" + fileName);
                Response.Write(true);
            }

                //메인이미지 업로드
            else
            {
                string fileName = Path.GetFileName(Request.Files["file"].FileName);
                Request.Files["file"].SaveAs(filePath + "\\" + fileName);
                Response.Write(true);
            }
        }
    }
        catch (Exception)
        {
            // A missing session user, a non-numeric count or a failed save all end here.
            Response.Write(false);
        }
}

    private static bool IsInsideFolder(string baseFolder, string path)
    {
        // The trailing separator keeps a sibling such as PRO10 from passing as inside PRO1.
        string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(path);
        return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }
}
