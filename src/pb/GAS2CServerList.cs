/*
 * Declares GAS2CServerList, a protobuf-net message whose only field is a repeated list of nested
 * ServerInfo entries, each with a required id, IP, port, STATUS value and name.
 */
namespace pb{
	using System;
	using System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;
	[Serializable, ProtoContract(Name=@"GAS2CServerList")]
	public class GAS2CServerList : IExtensible
	{
		/// <summary>
		/// The list is created once and has no setter; protobuf-net adds decoded entries to it, and
		/// an empty list writes no field 1 at all.
		/// </summary>
		private readonly List<GAS2CServerList.ServerInfo> _ServerList = new List<GAS2CServerList.ServerInfo>();
		[ProtoMember(1, Name=@"ServerList", DataFormat = DataFormat.Default)]
		public List<GAS2CServerList.ServerInfo> ServerList
		{
			get { return _ServerList; }
		}

		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
			[Serializable]
		[ProtoContract(Name=@"ServerInfo")]
		public class ServerInfo : IExtensible
		{
								
			private int _ID;
			/// <summary>
			/// All five ServerInfo fields are required, so each is written even when it holds 0 or
			/// null.
			/// </summary>
			[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
			public int ID
			{
				get { return _ID; }
				set { _ID = value; }
			}
						
			private string _IP;
			/// <summary>
			/// Text passed on to TcpNetworkProcessor.Connect must be a literal address, since
			/// Connect parses it with IPAddress.Parse.
			/// </summary>
			[ProtoMember(2, IsRequired = true, Name=@"IP", DataFormat = DataFormat.Default)]
			public string IP
			{
				get { return _IP; }
				set { _IP = value; }
			}
						
			private int _Port;
			/// <summary>
			/// Held as an int while Connect takes a ushort, so the value must be narrowed before it
			/// is passed there.
			/// </summary>
			[ProtoMember(3, IsRequired = true, Name=@"Port", DataFormat = DataFormat.TwosComplement)]
			public int Port
			{
				get { return _Port; }
				set { _Port = value; }
			}
						
			private GAS2CServerList.STATUS _Status;
			[ProtoMember(4, IsRequired = true, Name=@"Status", DataFormat = DataFormat.TwosComplement)]
			public GAS2CServerList.STATUS Status
			{
				get { return _Status; }
				set { _Status = value; }
			}
						
			private string _Name;
			[ProtoMember(5, IsRequired = true, Name=@"Name", DataFormat = DataFormat.Default)]
			public string Name
			{
				get { return _Name; }
				set { _Name = value; }
			}
			
			private ProtoBuf.IExtension extensionObject;
			ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
				
			/// <summary>
			/// Values start at 1; a ServerInfo whose Status was never set holds 0, which names no
			/// member.
			/// </summary>
			[ProtoContract(Name=@"STATUS")]
		public enum STATUS
		{
			
			[ProtoEnum(Name=@"IDLE", Value=1)]
			IDLE = 1,
			
			[ProtoEnum(Name=@"BUSY", Value=2)]
			BUSY = 2,
			
			[ProtoEnum(Name=@"FULL", Value=3)]
			FULL = 3
		}
	
	}
	
}
