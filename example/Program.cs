using System;
internal static unsafe class Program
{
    static void Main()
    {
        Console.WriteLine(Module1._initatexit_app_domain());
        Console.WriteLine((ulong)Module1.__onexitbegin_app_domain);
        Console.WriteLine((ulong)Module1.DecodePointer(Module1.__onexitbegin_app_domain));
        Module1.RegisterExitHandler();
        Console.WriteLine("registered");
    }
}
