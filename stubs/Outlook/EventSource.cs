// Stand-in for a mail client object that raises events, and for the part of the COM runtime that
// hands out an object's event interfaces: neither the client's COM server nor COM itself exists here.

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Microsoft.Office.Interop.Outlook;

/// <summary>
/// Has one connection point for each source interface that it is given.
/// </summary>
public sealed class EventSource : IConnectionPointContainer
{
	private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

	private const int CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);

	private readonly Dictionary<Guid, ConnectionPoint> m_ConnectionPoints = new Dictionary<Guid, ConnectionPoint>();

	public EventSource(params Type[] sourceInterfaces)
	{
		foreach (Type sourceInterface in sourceInterfaces)
			m_ConnectionPoints.Add(sourceInterface.GUID, new ConnectionPoint(sourceInterface));
	}

	/// <summary>
	/// Calls every sink advised for TSource, in the order they were advised; ref arguments that a
	/// sink sets reach the caller through the variables that the call captures.
	/// </summary>
	public void Raise<TSource>(Action<TSource> call)
	{
		foreach (object sink in m_ConnectionPoints[typeof(TSource).GUID].Sinks.Values.ToList())
			call((TSource)sink);
	}

	public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
	{
		throw new NotImplementedException();
	}

	public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
	{
		if (!m_ConnectionPoints.TryGetValue(riid, out ConnectionPoint connectionPoint))
			throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
		ppCP = connectionPoint;
	}

	private sealed class ConnectionPoint : IConnectionPoint
	{
		private readonly Type m_SourceInterface;

		private int m_LastCookie;

		public readonly SortedDictionary<int, object> Sinks = new SortedDictionary<int, object>();

		public ConnectionPoint(Type sourceInterface)
		{
			m_SourceInterface = sourceInterface;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			if (!m_SourceInterface.IsInstanceOfType(pUnkSink))
				throw new COMException("The sink does not implement " + m_SourceInterface, CONNECT_E_CANNOTCONNECT);
			pdwCookie = ++m_LastCookie;
			Sinks.Add(pdwCookie, pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			if (!Sinks.Remove(dwCookie))
				throw new COMException("No sink has the cookie " + dwCookie, CONNECT_E_NOCONNECTION);
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			throw new NotImplementedException();
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			throw new NotImplementedException();
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}
	}
}

/// <summary>
/// What the COM runtime does when a caller casts an object to an event interface.
/// </summary>
public static class ComEventRuntime
{
	/// <summary>
	/// Constructs the provider that the interface's ComEventInterface attribute names, with the
	/// object as its connection point container.
	/// </summary>
	public static T GetEventInterface<T>(object source)
	{
		ComEventInterfaceAttribute attribute = typeof(T).GetCustomAttribute<ComEventInterfaceAttribute>();
		return (T)Activator.CreateInstance(attribute.EventProvider, source);
	}
}
