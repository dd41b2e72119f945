namespace Youth
{
    public partial class Courses
    {
        protected LeftContent LeftContent1;
    }
}
