/*
 * Defines a message pair: the request sends frd_id and item_id, and the response returns
 * error_code, frd_id, gift_times and item_id. Each class holds its fields as longs with presence
 * bits in has_field. Setters turn the bit on, decode sets fields through those setters, and encode
 * writes only flagged fields in tag order. The two classes number fields differently: frd_id and
 * item_id are tags 0 and 1 in the request but tags 1 and 3 in the response, so values must be
 * copied by property, not by tag number.
 */
using Sproto;
namespace SprotoType
{
	public class req_give_gift_frd_data 
	{
		public req_give_gift_frd_data()
		{
		}
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Equals the number of entries in fields, here tags 0 and 1.
			/// </summary>
			private static int max_field_count = 2;
			enum fields {
				frd_id = 0,
				item_id = 1,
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
				// Marks tag 0 present before storing, so any assignment, 0 included, is sent.
				set{
					has_field.set_field((int)fields.frd_id, true);
					_frd_id = value;
				}
			}
			public bool HasFrd_id{
				get{ return has_field.has_field((int)fields.frd_id); }
			}
			long _item_id;
			public long item_id
			{
				get{ return _item_id;}
				set{
					has_field.set_field((int)fields.item_id, true);
					_item_id = value;
				}
			}
			public bool HasItem_id{
				get{ return has_field.has_field((int)fields.item_id); }
			}

			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.frd_id:
						frd_id = deserialize.read_integer ();
						break;
					case fields.item_id:
						item_id = deserialize.read_integer ();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// Example: with frd_id=7 set and item_id untouched, only tag 0 is written and item_id
			/// is absent on the wire.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (this.has_field.has_field ((int)fields.frd_id)) {
					this.serialize.write_integer (this.frd_id, (int)fields.frd_id);
				}
				if (this.has_field.has_field ((int)fields.item_id)) {
					this.serialize.write_integer (this.item_id, (int)fields.item_id);
				}
				return this.serialize.close ();
			}

		} //end of class request

		public class response : SprotoTypeBase {
			/// <summary>
			/// Four tags, 0 through 3; gift_times sits between frd_id and item_id on the wire.
			/// </summary>
			private static int max_field_count = 4;
			enum fields {
				error_code = 0,
				frd_id = 1,
				gift_times = 2,
				item_id = 3,
			}
			public response() : base(max_field_count)
			{
			}
			public response(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}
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
			/// <summary>
			/// Zero until set; HasGift_times tells whether the reply included it.
			/// </summary>
			long _gift_times;
			public long gift_times
			{
				get{ return _gift_times;}
				set{
					has_field.set_field((int)fields.gift_times, true);
					_gift_times = value;
				}
			}
			public bool HasGift_times{
				get{ return has_field.has_field((int)fields.gift_times); }
			}
			long _item_id;
			public long item_id
			{
				get{ return _item_id;}
				set{
					has_field.set_field((int)fields.item_id, true);
					_item_id = value;
				}
			}
			public bool HasItem_id{
				get{ return has_field.has_field((int)fields.item_id); }
			}

			protected override void decode ()
			{
				int tag = -1;
				// Tags may arrive in any order and each case only assigns, so a repeated tag
				// overwrites the earlier value.
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.error_code:
						error_code = deserialize.read_integer ();
						break;
					case fields.frd_id:
						frd_id = deserialize.read_integer ();
						break;
					case fields.gift_times:
						gift_times = deserialize.read_integer ();
						break;
					case fields.item_id:
						item_id = deserialize.read_integer ();
						break;
					// Tags outside 0 to 3 are passed to read_unknow_data so the loop can move on
					// to the next tag.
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
				if (this.has_field.has_field ((int)fields.gift_times)) {
					this.serialize.write_integer (this.gift_times, (int)fields.gift_times);
				}
				if (this.has_field.has_field ((int)fields.item_id)) {
					this.serialize.write_integer (this.item_id, (int)fields.item_id);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
