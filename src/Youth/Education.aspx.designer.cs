namespace Youth
{
    public partial class Education
    {
        protected LeftContent LeftContent1;
    }
}
