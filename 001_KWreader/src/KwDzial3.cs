namespace KW_reader
{
    public class KwDzial3
    {
        public KwDzial3(string path)
        {
        }
    }
}
