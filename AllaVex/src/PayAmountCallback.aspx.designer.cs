namespace AllaVex
{
    public partial class PayAmountCallback
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
