using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
using QuareFen.ComInterop;

namespace QuareFen.ComInterop.Example;

/// <summary>A COM interface under one of the proxy/stub's proxied IIDs.</summary>
[GeneratedComInterface]
[Guid(Calculator.InterfaceId)]
public partial interface ICalculator
{
    int Add(int left, int right);
}

[GeneratedComClass]
public partial class Calculator : ICalculator
{
    public const string InterfaceId = "ef8be053-3518-4850-8d42-cf2bdec4a1ab";

    public int Add(int left, int right) => left + right;
}

/// <summary>
/// Publishes a calculator, consumes its packet on another thread, and adds the two numbers given
/// on the command line through the consumed object.
/// </summary>
internal static class Program
{
    private static readonly Guid CalculatorIid = new(Calculator.InterfaceId);

    private static int Main(string[] args)
    {
        if (args.Length != 2 || !int.TryParse(args[0], out int left) || !int.TryParse(args[1], out int right))
        {
            Console.Error.WriteLine("usage: QuareFen.ComInterop.Example <left> <right>   (two whole numbers to add)");
            return 2;
        }

        InProcessProxyStubRegistrar.Register();
        using MarshaledInterface published = MarshaledInterface.Publish(CalculatorIid, new Calculator());

        ICalculator? calculator = null;
        int sum = 0;
        var consumer = new Thread(() =>
        {
            calculator = MarshaledInterface.Consume<ICalculator>(CalculatorIid, published.Packet);
            sum = calculator.Add(left, right);
        });
        consumer.Start();
        consumer.Join();

        Console.WriteLine($"{left} + {right} = {sum}");
        published.MarkConsumed();
        ComReleaseHandle.Create(calculator!).Dispose();
        return 0;
    }
}
