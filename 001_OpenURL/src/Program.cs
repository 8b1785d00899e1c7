namespace OpenURL
{
    class Program
    {
        static void Main(string[] args)
        {
            if(args.Length>0)
            {
                // Only the first argument is used; any extra arguments are ignored.
                // Mono on Unix no longer hands an address on by itself, so xdg-open does it.
                if(System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                    System.Diagnostics.Process.Start("xdg-open", "\"" + args[0] + "\"");
                else
                    System.Diagnostics.Process.Start(args[0]);
            }
        }
    }
}
