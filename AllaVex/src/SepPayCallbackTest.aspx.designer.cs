namespace AllaVex
{
    public partial class SepPayCallbackTest
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
