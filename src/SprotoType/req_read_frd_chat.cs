/*
 * Defines a message pair in which request and response carry the same integers frd_id, chat_id and
 * gold, and the response adds error_code in front as tag 0. Setters mark presence in has_field,
 * decode fills fields through those setters tag by tag, and encode writes back only the marked
 * fields. Because error_code takes tag 0 in the response, every shared field sits one tag higher
 * there than in the request: frd_id moves from 0 to 1, chat_id from 1 to 2, and gold from 2 to 3.
 */
using Sproto;
namespace SprotoType
{
	public class req_read_frd_chat 
	{
		public req_read_frd_chat()
		{
		}
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Three request tags: frd_id 0, chat_id 1, gold 2.
			/// </summary>
			private static int max_field_count = 3;
			enum fields {
				frd_id = 0,
				chat_id = 1,
				gold = 2,
			}
			public request() : base(max_field_count)
			{
			}
			public request(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}
			long _frd_id;
			public long frd_id
			{
				get{ return _frd_id;}
				set{
					has_field.set_field((int)fields.frd_id, true);
					_frd_id = value;
				}
			}
			public bool HasFrd_id{
				get{ return has_field.has_field((int)fields.frd_id); }
			}
			/// <summary>
			/// Assigning chat_id marks tag 1 present; the getter returns 0 while it is unset.
			/// </summary>
			long _chat_id;
			public long chat_id
			{
				get{ return _chat_id;}
				set{
					has_field.set_field((int)fields.chat_id, true);
					_chat_id = value;
				}
			}
			public bool HasChat_id{
				get{ return has_field.has_field((int)fields.chat_id); }
			}
			/// <summary>
			/// Stays 0 and unflagged unless assigned; an unassigned gold is not sent at all.
			/// </summary>
			long _gold;
			public long gold
			{
				get{ return _gold;}
				set{
					has_field.set_field((int)fields.gold, true);
					_gold = value;
				}
			}
			public bool HasGold{
				get{ return has_field.has_field((int)fields.gold); }
			}

			protected override void decode ()
			{
				int tag = -1;
				// Each recognized tag is read as an integer and routed through its setter, which
				// also turns on its Has flag.
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.frd_id:
						frd_id = deserialize.read_integer ();
						break;
					case fields.chat_id:
						chat_id = deserialize.read_integer ();
						break;
					case fields.gold:
						gold = deserialize.read_integer ();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// Example: with frd_id=3 and chat_id=9 set and gold unset, only tags 0 and 1 are
			/// written, so the decoded copy has HasGold false.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (this.has_field.has_field ((int)fields.frd_id)) {
					this.serialize.write_integer (this.frd_id, (int)fields.frd_id);
				}
				if (this.has_field.has_field ((int)fields.chat_id)) {
					this.serialize.write_integer (this.chat_id, (int)fields.chat_id);
				}
				if (this.has_field.has_field ((int)fields.gold)) {
					this.serialize.write_integer (this.gold, (int)fields.gold);
				}
				return this.serialize.close ();
			}

		} //end of class request

		public class response : SprotoTypeBase {
			/// <summary>
			/// Four tags; this count must grow with the enum if a field is added.
			/// </summary>
			private static int max_field_count = 4;
			enum fields {
				error_code = 0,
				frd_id = 1,
				chat_id = 2,
				gold = 3,
			}
			public response() : base(max_field_count)
			{
			}
			public response(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}
			/// <summary>
			/// Occupies tag 0 in the response only, which is why the shared fields shift up by one.
			/// </summary>
			long _error_code;
			public long error_code
			{
				get{ return _error_code;}
				set{
					has_field.set_field((int)fields.error_code, true);
					_error_code = value;
				}
			}
			public bool HasError_code{
				get{ return has_field.has_field((int)fields.error_code); }
			}
			long _frd_id;
			public long frd_id
			{
				get{ return _frd_id;}
				set{
					has_field.set_field((int)fields.frd_id, true);
					_frd_id = value;
				}
			}
			public bool HasFrd_id{
				get{ return has_field.has_field((int)fields.frd_id); }
			}
			long _chat_id;
			public long chat_id
			{
				get{ return _chat_id;}
				set{
					has_field.set_field((int)fields.chat_id, true);
					_chat_id = value;
				}
			}
			public bool HasChat_id{
				get{ return has_field.has_field((int)fields.chat_id); }
			}
			long _gold;
			public long gold
			{
				get{ return _gold;}
				set{
					has_field.set_field((int)fields.gold, true);
					_gold = value;
				}
			}
			public bool HasGold{
				get{ return has_field.has_field((int)fields.gold); }
			}

			protected override void decode ()
			{
				int tag = -1;
				// A response missing error_code leaves HasError_code false and error_code 0, the
				// same value a sent 0 would give.
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.error_code:
						error_code = deserialize.read_integer ();
						break;
					case fields.frd_id:
						frd_id = deserialize.read_integer ();
						break;
					case fields.chat_id:
						chat_id = deserialize.read_integer ();
						break;
					case fields.gold:
						gold = deserialize.read_integer ();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (this.has_field.has_field ((int)fields.error_code)) {
					this.serialize.write_integer (this.error_code, (int)fields.error_code);
				}
				if (this.has_field.has_field ((int)fields.frd_id)) {
					this.serialize.write_integer (this.frd_id, (int)fields.frd_id);
				}
				if (this.has_field.has_field ((int)fields.chat_id)) {
					this.serialize.write_integer (this.chat_id, (int)fields.chat_id);
				}
				// Written last, under tag 3, after the three lower tags.
				if (this.has_field.has_field ((int)fields.gold)) {
					this.serialize.write_integer (this.gold, (int)fields.gold);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
