using System;

namespace dspcbLibList.Example
{
    public class Program
    {
        // URL USER PASSWORD VERSION prints the page; LIBTYPE prints the library names, or the
        // program's last error when there are none.
        public static void Main(string[] args)
        {
            if (args.Length == 4)
            {
                Console.WriteLine(HttpPageLoader.LoadHttpPageWithBasicAuthentication(args[0], args[1], args[2], args[3]));
                return;
            }
            string libraryNames = LibraryNameReader.getlib(short.Parse(args[0]));
            Console.WriteLine(libraryNames != "" ? libraryNames : LibraryNameReader.geterror());
        }
    }
}
