namespace Youth
{
    public partial class Resources
    {
        protected LeftContent LeftContent1;
    }
}
