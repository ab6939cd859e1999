/*
 * Receives live XAML update messages and applies them on the UI thread, along with the reflection
 * and networking helpers they need. LiveXamlPlugin owns a MessageChannel and hands out FeedBuffer
 * as a delegate that pushes raw bytes into it. When the channel raises MessageReceived, the batch
 * is queued onto the Xamarin.Forms main thread and passed to XamlReceiver.ReceiveMessages.
 * ResourceProviderFactory builds, at runtime, a resource-loading callback whose Xamarin.Forms
 * types are found only by name. The socket, endpoint and client subclasses adapt framework
 * networking types to simpler signatures.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace __livexaml
{
	public class __internal
	{
		/// <summary>
		/// A static field initializer runs when the type initializes, so reading Listener.Instance
		/// here ties its creation to the first use of this class's static members.
		/// </summary>
		public static Listener _instance = Listener.Instance;
	}

	public class Message
	{
		public string TargetId { get; set; }
		public byte[] Buffer { get; set; }
		public string PropertyList { get; set; }
		/// <summary>
		/// Only code in this assembly can set this.
		/// </summary>
		public string OriginalTargetId { get; internal set; }
		internal XamlReceiver.XamlBuffer ParsedBuffer { get; set; }
	}
}

namespace __livexaml
{

	class ReceivedMessagesEventArgs : EventArgs
	{
		public List<Message> Messages { get; set; }
	}

}

namespace __livexaml
{

	public class LiveXamlPlugin
	{
		public LiveXamlPlugin()
		{
			channel = new MessageChannel();
			channel.MessageReceived += OnMessageReceived;
		}
		public Action<byte[], int> GetBufferFeeder()
		{
			return FeedBuffer;
		}
		void FeedBuffer(byte[] buffer, int count)
		{
			channel.Feed(buffer, count);
		}
		void OnMessageReceived(object sender, ReceivedMessagesEventArgs args)
		{
			// The handler only queues the work, so receiving continues without waiting for the UI.
			// Exceptions are caught inside the queued action and logged, so they do not escape on
			// the main thread.
			MainThreadDispatcher.Run(() =>
						   {
							   try
							   {
								   XamlReceiver.ReceiveMessages(args.Messages);
							   }
							   catch (Exception ex)
							   {
								   Logger.WriteLine("ReceiveMessages failed", 0);
								   Logger.Exception(ex, 0);
							   }
						   });
		}
		MessageChannel channel;
	}

}

namespace __livexaml
{

	class MainThreadDispatcher
	{
		public static void Run(Action action)
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
		}
	}

}

namespace __livexaml
{
	static class NumericTypes
	{
		// Public methods
		public static string[] GetTypeNames() => typeNames ?? (typeNames = numericTypes.Select(type => type.FullName).ToArray());

		/// <summary>
		/// Nullable types are unwrapped first, so int? counts as numeric. char and bool are not in
		/// the set and return false.
		/// </summary>
		public static bool TypeIsNumeric(Type type) => numericTypes.Contains(Nullable.GetUnderlyingType(type) ?? type);

		/// <summary>
		/// Matches on full names only: "System.Int32" returns true, "int" returns false.
		/// </summary>
		public static bool TypeIsNumeric(string typeName) => numericTypes.Any(type => type.
															   FullName == typeName);

		// Private stuff
		static string[] typeNames;
		static readonly HashSet<Type> numericTypes = new HashSet<Type>()
		{
			typeof(int),
			typeof(double),
			typeof(decimal),
			typeof(long),
			typeof(short),
			typeof(sbyte),
			typeof(byte),
			typeof(ulong),
			typeof(ushort),
			typeof(uint),
			typeof(float)
		};
	}

}

namespace __livexaml
{

	class ResourceProviderFactory
	{
		/// <summary>
		/// Each overload returns its argument unchanged, typed as object.
		/// </summary>
		public static object GetProxyObject(IPEndPointEx endPoint) => endPoint;
		public static object GetProxyObject(PeerUdpClient client) => client;
		public static object GetProxyObject(SocketWrapper socket) => socket;

		/// <summary>
		/// Returns null when ResourceFinder.J finds no content. Otherwise it creates responseType
		/// through its parameterless constructor and stores the content in its ResourceContent
		/// property.
		/// </summary>
		static object ElementResourceProvider2(System.Reflection.AssemblyName assemblyName, string resourcePath, Type responseType)
		{
			var content = ResourceFinder.J(assemblyName, resourcePath);
			if (content != null)
			{
				var response = responseType.GetConstructor(new Type[]{ }).Invoke(new object[]{ });
				ReflectionHelper.SetPropertyValue(response, "ResourceContent", content);
				return response;
			}
			return null;
		}
		public static object GetResourceProvider2Delegate()
		{
			var queryType = TypeResolver.FindType("Xamarin.Forms.Internals.ResourceLoader+ResourceLoadingQuery");
			var responseType = TypeResolver.FindType("Xamarin.Forms.Internals.ResourceLoader+ResourceLoadingResponse");
			if (queryType == null || responseType == null)
			{
				Logger.u("ResourceProvider2 types not found");
				return null;
			}
			// The Func type is closed at runtime because its query and response types are only
			// reachable by name.
			var funcType = TypeResolver.FindType("System.Func`2").MakeGenericType(queryType, responseType);
			var query = System.Linq.Expressions.Expression.Parameter(queryType);
			// The lambda body passes the query's AssemblyName and ResourcePath, plus responseType
			// as a constant, to ElementResourceProvider2, then converts the object result to
			// responseType.
			var body = System.Linq.Expressions.Expression.Convert(System.Linq.Expressions.Expression.Call(typeof(ResourceProviderFactory), "ElementResourceProvider2", new Type[]{ }, System.Linq.Expressions.Expression.Property(query, "AssemblyName"), System.Linq.Expressions.Expression.Property(query, "ResourcePath"), System.Linq.Expressions.Expression.Constant(responseType)), responseType);
			return System.Linq.Expressions.Expression.Lambda(funcType, body, new [] {query}).Compile();
		}
	}

	class SocketWrapper
	{
		readonly System.Net.Sockets.Socket socket;
		public SocketWrapper(System.Net.Sockets.Socket socket)
		{
			this.socket = socket;
		}
		public int EndReceive(IAsyncResult result) => socket.EndReceive(result);
		/// <summary>
		/// The int flags are cast straight to SocketFlags.
		/// </summary>
		public void BeginReceive(byte[] buffer, int offset, int size, int flags, AsyncCallback callback, object state) => socket.BeginReceive(buffer, offset, size, (System.Net.Sockets.SocketFlags)flags, callback, state);
	}
	class IPEndPointEx : IPEndPoint
	{
		public IPEndPointEx(long address, int port) : base(address, port)
		{
			
		}
		public IPEndPointEx(IPAddress address, int port) : base(address, port)
		{
			
		}
	}
	class PeerUdpClient : UdpClient
	{
		public PeerUdpClient(int port) : base(port)
		{
			
		}
		/// <summary>
		/// remote must hold an IPEndPoint or null, otherwise the cast throws. The sender's endpoint
		/// is written back through remote.
		/// </summary>
		public byte[] EndReceive(System.IAsyncResult result, ref object remote)
		{
			IPEndPoint endPoint = (IPEndPoint)remote;
			var data = base.EndReceive(result, ref endPoint);
			remote = endPoint;
			return data;
		}
	}
	class WrappedTcpClient : TcpClient
	{
		/// <summary>
		/// Each access creates a new wrapper around the same underlying Client socket.
		/// </summary>
		public SocketWrapper Socket => new SocketWrapper(Client);
	}
	class IPAddressEx : IPAddress
	{
		public IPAddressEx(byte[] address) : base(address)
		{
			
		}
		public IPAddressEx(byte[] address, long scopeId) : base(address, scopeId)
		{
			
		}
		public IPAddressEx(long address) : base(address)
		{
			
		}
	}

}
