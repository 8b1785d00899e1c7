namespace OpenURL
{
    class Program
    {
        static void Main(string[] args)
        {
            if(args.Length>0)
            {
                // Only the first argument is used; any extra arguments are ignored.
                System.Diagnostics.Process.Start(args[0]);
            }
        }
    }
}
