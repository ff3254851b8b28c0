// Замена приборов: консольная программа. Запуск: DeviceStandIn.exe [-f devices.xml] порт [порт резервной платы]
using System;
using System.IO;
using System.Linq;

namespace DeviceStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.xml");
            if (args.Length > 1 && args[0] == "-f")
            {
                file = args[1];
                args = args.Skip(2).ToArray();
            }
            if (args.Length == 0)
            {
                Console.WriteLine("DeviceStandIn.exe [-f devices.xml] порт [порт]   - слушает 127.0.0.1:порт (UDP)");
                return 1;
            }
            StandIn standIn = new StandIn(file);
            standIn.Start(args.Select(int.Parse).ToArray());
            Console.WriteLine("Приборы {0} на 127.0.0.1:{1}. Enter - выход.", string.Join(", ", standIn.Devices.Keys.Select(a => a.ToString("X"))), string.Join(", ", args));
            Console.ReadLine();
            standIn.Stop();
            return 0;
        }
    }
}
