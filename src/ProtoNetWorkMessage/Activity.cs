/*
 * Declares task message contracts that protobuf-net turns into protocol buffer bytes and back,
 * each property tied to a fixed field number. task_progess is nested as a sub-message inside
 * accept_task and gs2c_player_task_progress_changed, and accept_task is repeated inside
 * gs2c_init_task_list, so a change to task_progess reaches all three on the wire. The list-holding
 * classes expose getter-only lists that protobuf-net fills in place while reading. Every class
 * keeps its own extension holder so fields it does not declare survive a read followed by a
 * rewrite. No class calls another, and there is no shared state or required call order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoNetWorkMessage
{
	/// <summary>
	/// A single-field nested message: with cur_count written as field 1 varint, a count of 3
	/// encodes as the two bytes 08 03, which the containing message then wraps behind a tag and a
	/// length.
	/// </summary>
	[ProtoContract(Name = "task_progess")]
	[Serializable]
	public class task_progess : IExtensible
	{
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it is zero, so a count of 0
		/// still produces 08 00 rather than an empty message.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "cur_count", DataFormat = DataFormat.TwosComplement)]
		public int cur_count
		{
			get
			{
				return this._cur_count;
			}
			set
			{
				this._cur_count = value;
			}
		}

		private int _cur_count;


		/// <summary>
		/// Holds any fields this contract does not declare, captured while reading and written back
		/// on serialization; it stays null until an unknown field arrives or a caller asks with
		/// createIfMissing true.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// The field is passed by ref so Extensible can create the holder on first use and store it
		/// here, making later calls return the same instance; with createIfMissing false it only
		/// returns what already exists.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

    
	/// <summary>
	/// Pairs a task id with its progress: for task_data_id 7 and cur_count 3 the bytes are 08 07 12
	/// 02 08 03, where 12 is field 2 with wire type 2 and 02 is the length of the nested
	/// task_progess.
	/// </summary>
	[ProtoContract(Name="accept_task")]
	[Serializable]
	public class accept_task : IExtensible
	{

		[ProtoMember(1, IsRequired=true, Name="task_data_id", DataFormat=DataFormat.TwosComplement)]
		public int task_data_id
		{
			get
			{
				return this._task_data_id;
			}
			set
			{
				this._task_data_id = value;
			}
		}

		
		/// <summary>
		/// DataFormat.Default on a class-typed member means a length-delimited sub-message; if the
		/// field appears twice while reading, protobuf-net merges the second copy into the first
		/// instead of replacing it.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="progress_list", DataFormat=DataFormat.Default)]
		public task_progess progress_list
		{
			get
			{
				return this._progress_list;
			}
			set
			{
				this._progress_list = value;
			}
		}
		
		
		private int _task_data_id;
		private task_progess _progress_list;
		
		
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	



	/// <summary>
	/// Three lists and three optional counters share one message; empty lists and zero counters add
	/// no bytes, so an instance with everything empty or zero serializes to nothing at all.
	/// </summary>
	[ProtoContract(Name="gs2c_init_task_list")]
	[Serializable]
	public class gs2c_init_task_list : IExtensible
	{
		/// <summary>
		/// Getter-only on purpose: protobuf-net appends each decoded accept_task to the list made
		/// by the field initializer, so callers fill it with Add, and it reads back as an empty
		/// list, never null, when no elements arrive.
		/// </summary>
		[ProtoMember(1, Name="accepted_list", DataFormat=DataFormat.Default)]
		public List<accept_task> accepted_list
		{
			get
			{
				return this._accepted_list;
			}
		}
		
        /// <summary>
        /// Not packed, so each id carries its own tag byte: ids 3 and 9 encode as 10 03 10 09, and
        /// order and duplicates are kept exactly as sent.
        /// </summary>
        [ProtoMember(2, Name="can_accepted_list", DataFormat=DataFormat.TwosComplement)]
        public List<int> can_accepted_list
        {
            get
            {
                return this._can_accepted_list;
            }
        }
        

        /// <summary>
        /// Same unpacked layout under field 3, whose tag byte is 18; an empty list writes nothing
        /// and reads back empty.
        /// </summary>
        [ProtoMember(3, Name="completed_list", DataFormat=DataFormat.TwosComplement)]
        public List<int> completed_list
        {
            get
            {
                return this._completed_list;
            }
        }

        /// <summary>
        /// With IsRequired false and DefaultValue 0 the field is skipped when it is 0 and an absent
        /// field leaves the initializer's 0, so the initializer and DefaultValue must stay equal or
        /// a skipped default would read back as a different number.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="lucky_count", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int lucky_count
        {
            get
            {
                return this._lucky_count;
            }
            set
            {
                this._lucky_count = value;
            }
        }
        
        /// <summary>
        /// Same optional layout as lucky_count; a limit of 0 is never sent, so a reader cannot tell
        /// an explicit 0 from an absent field.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="league_task_daily_limit", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int league_task_daily_limit
        {
            get
            {
                return this._league_task_daily_limit;
            }
            set
            {
                this._league_task_daily_limit = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="bounty_task_daily_limit", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bounty_task_daily_limit
        {
            get
            {
                return this._bounty_task_daily_limit;
            }
            set
            {
                this._bounty_task_daily_limit = value;
            }
        }
		/// <summary>
		/// Readonly so the instance protobuf-net appends to while reading is the same one the
		/// getter hands out.
		/// </summary>
		private readonly List<accept_task> _accepted_list = new List<accept_task>();
		private readonly List<int> _can_accepted_list = new List<int>();
		private readonly List<int> _completed_list = new List<int>();
		IExtension extensionObject;
		private int _lucky_count = 0;
		private int _league_task_daily_limit = 0;
		private int _bounty_task_daily_limit = 0;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}


    /// <summary>
    /// All three fields are required and always written; npc_id is a 64-bit varint, so an id of 300
    /// follows tag 18 as the bytes AC 02.
    /// </summary>
    [ProtoContract(Name = "c2gs_accept_task")]
    [Serializable]
    public class c2gs_accept_task : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = "task_data_id", DataFormat = DataFormat.TwosComplement)]
        public int task_data_id
        {
            get
            {
                return this._task_data_id;
            }
            set
            {
                this._task_data_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "npc_data_id", DataFormat = DataFormat.TwosComplement)]
        public int npc_data_id
        {
            get
            {
                return this._npc_data_id;
            }
            set
            {
                this._npc_data_id = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "npc_id", DataFormat = DataFormat.TwosComplement)]
        public long npc_id
        {
            get
            {
                return this._npc_id;
            }
            set
            {
                this._npc_id = value;
            }
        }
        
        private int _task_data_id;
        private int _npc_data_id;
        private long _npc_id;

        IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
	/// <summary>
	/// Both fields are always written; under TwosComplement a negative ret_code such as -1 is
	/// sign-extended and takes ten bytes, nine FF followed by 01.
	/// </summary>
	[ProtoContract(Name="gs2c_accept_task")]
	[Serializable]
	public class gs2c_accept_task : IExtensible
	{
		[ProtoMember(1, IsRequired=true, Name="task_data_id", DataFormat=DataFormat.TwosComplement)]
		public int task_data_id
		{
			get
			{
				return this._task_data_id;
			}
			set
			{
				this._task_data_id = value;
			}
		}
		
		[ProtoMember(2, IsRequired=true, Name="ret_code", DataFormat=DataFormat.TwosComplement)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}
		
		private int _task_data_id;
		private int _ret_code;

		IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Field numbers and types match accept_task exactly, so bytes written by either class decode
	/// with the other; the contract name itself is not part of the bytes.
	/// </summary>
	[ProtoContract(Name="gs2c_player_task_progress_changed")]
	[Serializable]
	public class gs2c_player_task_progress_changed : IExtensible
	{
		[ProtoMember(1, IsRequired=true, Name="task_data_id", DataFormat=DataFormat.TwosComplement)]
		public int task_data_id
		{
			get
			{
				return this._task_data_id;
			}
			set
			{
				this._task_data_id = value;
			}
		}

		[ProtoMember(2, IsRequired=true, Name="progress_list", DataFormat=DataFormat.Default)]
		public task_progess progress_list
		{
			get
			{
				return this._progress_list;
			}
			set
			{
				this._progress_list = value;
			}
		}

		private int _task_data_id;
		private task_progess _progress_list;

		IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}


    /// <summary>
    /// Adds a required field 4, multi_number, to the accept layout, so it is written even when 0.
    /// </summary>
    [ProtoContract(Name = "c2gs_complete_task")]
    [Serializable]
    public class c2gs_complete_task : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = "task_data_id", DataFormat = DataFormat.TwosComplement)]
        public int task_data_id
        {
            get
            {
                return this._task_data_id;
            }
            set
            {
                this._task_data_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "npc_data_id", DataFormat = DataFormat.TwosComplement)]
        public int npc_data_id
        {
            get
            {
                return this._npc_data_id;
            }
            set
            {
                this._npc_data_id = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "npc_id", DataFormat = DataFormat.TwosComplement)]
        public long npc_id
        {
            get
            {
                return this._npc_id;
            }
            set
            {
                this._npc_id = value;
            }
        }

        [ProtoMember(4, IsRequired = true, Name = "multi_number", DataFormat = DataFormat.TwosComplement)]
        public int multi_number
        {
            get
            {
                return this._multi_number;
            }
            set
            {
                this._multi_number = value;
            }
        }

        private int _task_data_id;
        private int _npc_data_id;
        private long _npc_id;
        private int _multi_number;

        IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

	[ProtoContract(Name="gs2c_complete_task")]
	[Serializable]
	public class gs2c_complete_task : IExtensible
	{
		[ProtoMember(1, IsRequired=true, Name="task_data_id", DataFormat=DataFormat.TwosComplement)]
		public int task_data_id
		{
			get
			{
				return this._task_data_id;
			}
			set
			{
				this._task_data_id = value;
			}
		}
		

		[ProtoMember(2, IsRequired=true, Name="ret_code", DataFormat=DataFormat.TwosComplement)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		private int _task_data_id;
		private int _ret_code;

		IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// One required varint only, so task_data_id 12 serializes to the two bytes 08 0C.
	/// </summary>
	[ProtoContract(Name="c2gs_give_up_task")]
	[Serializable]
	public class c2gs_give_up_task : IExtensible
	{
		[ProtoMember(1, IsRequired=true, Name="task_data_id", DataFormat=DataFormat.TwosComplement)]
		public int task_data_id
		{
			get
			{
				return this._task_data_id;
			}
			set
			{
				this._task_data_id = value;
			}
		}
		
		private int _task_data_id;

		IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}


	[ProtoContract(Name="gs2c_give_up_task")]
	[Serializable]
	public class gs2c_give_up_task : IExtensible
	{

		[ProtoMember(1, IsRequired=true, Name="task_data_id", DataFormat=DataFormat.TwosComplement)]
		public int task_data_id
		{
			get
			{
				return this._task_data_id;
			}
			set
			{
				this._task_data_id = value;
			}
		}
		

		[ProtoMember(2, IsRequired=true, Name="ret_code", DataFormat=DataFormat.TwosComplement)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}
		
		private int _task_data_id;
		private int _ret_code;

		IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Same three fields as the last three members of gs2c_init_task_list's first four, but
	/// renumbered 1 to 3, so bytes from one class do not decode as the other: field 1 here is
	/// repeated varints, while there it is repeated sub-messages.
	/// </summary>
	[ProtoContract(Name="gs2c_reset_task_list")]
    [Serializable]
	public class gs2c_reset_task_list : IExtensible
	{
		
        [ProtoMember(1, Name = "can_accepted_list", DataFormat = DataFormat.TwosComplement)]
        public List<int> can_accepted_list
        {
            get
            {
                return this._can_accepted_list;
            }
        }

        


		[ProtoMember(2, Name="completed_list", DataFormat=DataFormat.TwosComplement)]
		public List<int> completed_list
		{
			get
			{
				return this._completed_list;
			}
		}
		
        [ProtoMember(3, IsRequired=false, Name="lucky_count", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int lucky_count
        {
            get
            {
                return this._lucky_count;
            }
            set
            {
                this._lucky_count = value;
            }
        }
        
        private readonly List<int> _can_accepted_list = new List<int>();
        private readonly List<int> _completed_list = new List<int>();
        private int _lucky_count = 0;
        IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
	}
	/// <summary>
	/// One required varint, laid out the same as c2gs_give_up_task, so the two classes share an
	/// identical byte form.
	/// </summary>
	[ProtoContract(Name = "c2gs_do_gather_task")]
    [Serializable]
    public class c2gs_do_gather_task : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = "task_data_id", DataFormat = DataFormat.TwosComplement)]
        public int task_data_id
        {
            get
            {
                return this._task_data_id;
            }
            set
            {
                this._task_data_id = value;
            }
        }
        
        private int _task_data_id;
        IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
	
}
