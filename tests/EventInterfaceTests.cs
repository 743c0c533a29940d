using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace OutlookExport.Tests;

/// <summary>
/// Subscribes through each event interface as the stand-in COM runtime hands it out, and raises the
/// events on a stand-in event source. Removing the last handler of a provider ends in
/// Marshal.ReleaseComObject, which needs Windows COM, so no test removes the last handler.
/// </summary>
public sealed class EventInterfaceTests
{
	public static TheoryData<Type> EventInterfaces => new TheoryData<Type>
	{
		typeof(AccountSelectorEvents_Event), typeof(AccountsEvents_Event), typeof(ExplorerEvents_Event),
		typeof(ExplorerEvents_10_Event), typeof(ExplorersEvents_Event), typeof(InspectorEvents_10_Event),
		typeof(InspectorsEvents_Event), typeof(ItemEvents_10_Event), typeof(ItemsEvents_Event),
		typeof(MAPIFolderEvents_12_Event), typeof(NavigationPaneEvents_12_Event), typeof(OlkComboBoxEvents_Event),
		typeof(OlkDateControlEvents_Event), typeof(OlkTextBoxEvents_Event), typeof(OutlookBarShortcutsEvents_Event),
		typeof(SyncObjectEvents_Event), typeof(_ViewsEvents_Event),
	};

	private static readonly object ChangedObject = new object();

	/// <summary>
	/// A source with a connection point for the interface's source interface, unless it lacks it,
	/// and the event interface that the runtime's part makes for it.
	/// </summary>
	private sealed class Subscription
	{
		public readonly Type SourceInterface;

		public readonly EventSource Source;

		public readonly object Events;

		public Subscription(Type eventInterface, bool lacksTheInterface = false)
		{
			SourceInterface = eventInterface.GetCustomAttribute<ComEventInterfaceAttribute>().SourceInterface;
			Source = lacksTheInterface ? new EventSource() : new EventSource(SourceInterface);
			Events = typeof(ComEventRuntime).GetMethod(nameof(ComEventRuntime.GetEventInterface))
				.MakeGenericMethod(eventInterface).Invoke(null, new object[] { Source });
		}

		public void Add(EventInfo e, Delegate handler)
		{
			Unwrapped(() => e.AddEventHandler(Events, handler));
		}

		public void Remove(EventInfo e, Delegate handler)
		{
			Unwrapped(() => e.RemoveEventHandler(Events, handler));
		}

		/// <summary>
		/// Raises the event on every advised sink; ref arguments come back in args.
		/// </summary>
		public void Raise(EventInfo e, object[] args)
		{
			MethodInfo method = SourceInterface.GetMethod(e.Name);
			Action<object> call = sink => Unwrapped(() => method.Invoke(sink, args));
			typeof(EventSource).GetMethod(nameof(EventSource.Raise)).MakeGenericMethod(SourceInterface)
				.Invoke(Source, new object[] { call });
		}

		public object[] Arguments(EventInfo e)
		{
			return SourceInterface.GetMethod(e.Name).GetParameters()
				.Select(p => Sample(p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType)).ToArray();
		}
	}

	private static void Unwrapped(Action action)
	{
		try
		{
			action();
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	private static object Sample(Type type)
	{
		if (type == typeof(bool))
			return false;
		if (type == typeof(int))
			return 65;
		if (type == typeof(float))
			return 1.5f;
		if (type == typeof(string))
			return "raised";
		if (type.IsEnum)
			return Enum.GetValues(type).GetValue(1);
		if (type.IsInterface)
			return DispatchProxy.Create(type, typeof(PassedObject));
		return new object();
	}

	private static object Changed(Type type)
	{
		if (type == typeof(bool))
			return true;
		if (type == typeof(int))
			return 0;
		if (type == typeof(string))
			return "changed";
		return ChangedObject;
	}

	/// <summary>
	/// An object of the mail client that an event only passes along.
	/// </summary>
	public class PassedObject : DispatchProxy
	{
		protected override object Invoke(MethodInfo targetMethod, object[] args)
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// A handler of the event's delegate type that records the arguments it receives and then sets
	/// each ref argument to its Changed value.
	/// </summary>
	private static Delegate Handler(EventInfo e, List<object[]> calls)
	{
		ParameterExpression[] parameters = e.EventHandlerType.GetMethod("Invoke").GetParameters()
			.Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
		var body = new List<Expression>
		{
			Expression.Call(Expression.Constant(calls), typeof(List<object[]>).GetMethod("Add"),
				Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))))),
		};
		body.AddRange(parameters.Where(p => p.IsByRef).Select(p => Expression.Assign(p, Expression.Constant(Changed(p.Type), p.Type))));
		body.Add(Expression.Empty());
		return Expression.Lambda(e.EventHandlerType, Expression.Block(body), parameters).Compile();
	}

	[Theory]
	[MemberData(nameof(EventInterfaces))]
	public void EachEventReachesItsHandlerAndItsRefArgumentsComeBackToTheRaiser(Type eventInterface)
	{
		var subscription = new Subscription(eventInterface);
		foreach (EventInfo e in eventInterface.GetEvents())
		{
			var calls = new List<object[]>();
			subscription.Add(e, Handler(e, calls));
			object[] args = subscription.Arguments(e);
			object[] raised = (object[])args.Clone();

			subscription.Raise(e, args);

			Assert.Equal(raised, Assert.Single(calls));
			foreach (ParameterInfo p in subscription.SourceInterface.GetMethod(e.Name).GetParameters().Where(p => p.ParameterType.IsByRef))
				Assert.Equal(Changed(p.ParameterType.GetElementType()), args[p.Position]);
		}
	}

	[Theory]
	[MemberData(nameof(EventInterfaces))]
	public void RemoveDropsOnlyTheFirstMatchingSinkAndLeavesTheOtherEventsConnected(Type eventInterface)
	{
		foreach (EventInfo e in eventInterface.GetEvents())
		{
			var subscription = new Subscription(eventInterface);
			var calls = new List<object[]>();
			Delegate handler = Handler(e, calls);
			// Before any add, and for a handler that was never added, a remove changes nothing.
			subscription.Remove(e, handler);
			subscription.Add(e, handler);
			subscription.Add(e, handler);
			subscription.Remove(e, Handler(e, new List<object[]>()));
			subscription.Raise(e, subscription.Arguments(e));
			Assert.Equal(2, calls.Count);

			subscription.Remove(e, handler);
			subscription.Raise(e, subscription.Arguments(e));
			Assert.Equal(3, calls.Count);

			var others = eventInterface.GetEvents().Where(other => other != e)
				.Select(other => (Event: other, Calls: new List<object[]>())).ToList();
			foreach (var other in others)
				subscription.Add(other.Event, Handler(other.Event, other.Calls));
			subscription.Add(e, handler);
			subscription.Remove(e, handler);
			foreach (var other in others)
			{
				subscription.Raise(other.Event, subscription.Arguments(other.Event));
				Assert.Single(other.Calls);
			}
		}
	}

	[Theory]
	[MemberData(nameof(EventInterfaces))]
	public void DisposeUnadvisesEveryRemainingSink(Type eventInterface)
	{
		var subscription = new Subscription(eventInterface);
		var calls = new List<object[]>();
		foreach (EventInfo e in eventInterface.GetEvents())
			subscription.Add(e, Handler(e, calls));

		((IDisposable)subscription.Events).Dispose();

		foreach (EventInfo e in eventInterface.GetEvents())
			subscription.Raise(e, subscription.Arguments(e));
		Assert.Empty(calls);
	}

	[Theory]
	[MemberData(nameof(EventInterfaces))]
	public void AddingOnASourceThatLacksTheInterfaceThrowsAndConnectsNothing(Type eventInterface)
	{
		var subscription = new Subscription(eventInterface, lacksTheInterface: true);
		EventInfo e = eventInterface.GetEvents()[0];
		Delegate handler = Handler(e, new List<object[]>());

		COMException exception = Assert.Throws<COMException>(() => subscription.Add(e, handler));

		Assert.Equal(unchecked((int)0x80040200), exception.HResult);
		// Nothing is connected, so removing the handler finds nothing to unadvise.
		subscription.Remove(e, handler);
	}
}
