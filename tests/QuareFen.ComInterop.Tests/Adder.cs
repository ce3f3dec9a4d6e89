using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;

namespace QuareFen.ComInterop.Tests;

/// <summary>The callers' side: a COM interface under one of the proxied IIDs, and its class.</summary>
[GeneratedComInterface]
[Guid(Adder.InterfaceId)]
public partial interface IAdder
{
    int Add(int left, int right);
}

[GeneratedComClass]
public partial class Adder : IAdder
{
    public const string InterfaceId = "e9095aca-1992-4ef7-9bee-398f6e1fcec0";

    public static readonly Guid Iid = new(InterfaceId);

    public int Add(int left, int right) => left + right;
}
