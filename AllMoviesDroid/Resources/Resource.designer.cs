namespace AllMovies.Droid
{
    public class Resource
    {
        public class Id
        {
            public const int searchView = 2131230720;
            public const int toolbar = 2131230721;
        }

        public class Layout
        {
            public const int Toolbar = 2131427328;
        }
    }
}
