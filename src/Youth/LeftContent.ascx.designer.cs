namespace Youth
{
    public partial class LeftContent
    {
        protected global::System.Web.UI.WebControls.TextBox TBX_Name;

        protected global::System.Web.UI.WebControls.RadioButton RadBtn_Sex_Male;

        protected global::System.Web.UI.WebControls.RadioButton RadBtn_Sex_Female;

        protected global::System.Web.UI.WebControls.TextBox TBX_Age;

        protected global::System.Web.UI.WebControls.TextBox TBX_Phone;

        protected global::System.Web.UI.WebControls.DropDownList DDList_Area;

        protected global::System.Web.UI.WebControls.ImageButton ImgBtn_Commit;

        protected global::System.Web.UI.WebControls.Label Lbl_ErrorMsg;
    }
}
