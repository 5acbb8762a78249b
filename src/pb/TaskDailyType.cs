/*
 * Describes one daily task definition as a protobuf-net message: sixteen required fields with tags
 * 1 to 16, each a private backing field behind an unchecked get/set property. Its layout follows
 * TaskAchievementType for tags 1 to 3 and 6 to 16, but tag 4 holds Desc and tag 5 holds
 * ProbabilityPercent, and there is no UpdateType. protobuf-net reads and writes the properties by
 * tag, so only those numbers fix the binary form. Fields read from the wire that have no declared
 * tag are kept in the extension object and written out again.
 */
using System;
using ProtoBuf;

namespace pb
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TaskDailyType")]
	public partial class TaskDailyType : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The strings start null and the ints start at 0 until assigned or deserialized.
		/// </summary>
		public TaskDailyType() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _Name;
		/// <summary>
		/// DataFormat.Default on a string gives a length-prefixed UTF-8 field, written even when
		/// empty because the field is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private int _Type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private string _Desc;
		/// <summary>
		/// Desc is at tag 4 here, while TaskAchievementType keeps UpdateType at tag 4. The same
		/// bytes therefore cannot be read as both message types.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Desc
		{
			get { return _Desc; }
			set { _Desc = value; }
		}
		private int _ProbabilityPercent;
		/// <summary>
		/// The class does not clamp this field to the 0 to 100 range, so a value of 150 is stored
		/// as 150 and a negative value is kept too.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ProbabilityPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ProbabilityPercent
		{
			get { return _ProbabilityPercent; }
			set { _ProbabilityPercent = value; }
		}
		private string _Param1;
		/// <summary>
		/// Param1 to Param3 at tags 6 to 8 are stored as text and never parsed here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Param1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Param1
		{
			get { return _Param1; }
			set { _Param1 = value; }
		}
		private string _Param2;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Param2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Param2
		{
			get { return _Param2; }
			set { _Param2 = value; }
		}
		private string _Param3;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Param3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Param3
		{
			get { return _Param3; }
			set { _Param3 = value; }
		}
		private int _IsInvalid;
		/// <summary>
		/// IsInvalid and IsShowProgress are ints, not bools, so any value read from the wire is
		/// kept as is.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"IsInvalid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsInvalid
		{
			get { return _IsInvalid; }
			set { _IsInvalid = value; }
		}
		private int _IsShowProgress;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"IsShowProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int IsShowProgress
		{
			get { return _IsShowProgress; }
			set { _IsShowProgress = value; }
		}
		private int _RewardMoney;
		/// <summary>
		/// Money and experience rewards are bare ints with no bound; a negative value passes
		/// through unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"RewardMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardMoney
		{
			get { return _RewardMoney; }
			set { _RewardMoney = value; }
		}
		private int _RewardExp;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"RewardExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardExp
		{
			get { return _RewardExp; }
			set { _RewardExp = value; }
		}
		private int _RewardItem1ID;
		/// <summary>
		/// Item rewards come as two ID and count pairs in separate ints. Nothing checks that an ID
		/// of 0 has a count of 0, or the reverse.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"RewardItem1ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardItem1ID
		{
			get { return _RewardItem1ID; }
			set { _RewardItem1ID = value; }
		}
		private int _RewardItem1Num;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"RewardItem1Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardItem1Num
		{
			get { return _RewardItem1Num; }
			set { _RewardItem1Num = value; }
		}
		private int _RewardItem2ID;
		/// <summary>
		/// Because the message has only these two fixed pairs, it can describe at most two item
		/// rewards.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"RewardItem2ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardItem2ID
		{
			get { return _RewardItem2ID; }
			set { _RewardItem2ID = value; }
		}
		private int _RewardItem2Num;
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"RewardItem2Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int RewardItem2Num
		{
			get { return _RewardItem2Num; }
			set { _RewardItem2Num = value; }
		}

        /// <summary>
        /// Stays null until protobuf-net meets a field with an undeclared tag and asks for
        /// somewhere to keep it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject allocates through the ref only when createIfMissing is
        /// true. Otherwise it returns whatever is already stored, possibly null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
