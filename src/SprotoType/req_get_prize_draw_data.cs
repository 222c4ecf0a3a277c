/*
 * Wraps one server call as two Sproto message classes: request carries a single integer frd_id,
 * and response carries error_code, frd_id and a list of prize_draw_info. Each class keeps one
 * presence bit per field in has_field, and every property setter turns that bit on. encode writes
 * only the fields whose bit is on, so an unset field is left off the wire rather than sent as 0.
 * The byte[] constructors decode at once, so their properties are filled before the caller gets
 * the object. Enum values are the wire tags, and max_field_count equals the number of enum
 * entries.
 */
using System.Collections.Generic;
using Sproto;
namespace SprotoType
{
	public class req_get_prize_draw_data 
	{
		public req_get_prize_draw_data()
		{
		}
		public class request : SprotoTypeBase
		{
			private static int max_field_count = 1;
			enum fields {
				frd_id = 0,
			}
			public request() : base(max_field_count)
			{
			}
			/// <summary>
			/// Decoding runs inside the constructor; a buffer with no fields leaves every Has flag
			/// false.
			/// </summary>
			public request(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}
			long _frd_id;
			public long frd_id
			{
				get{ return _frd_id;}
				// Assigning any value, 0 included, marks the field present so encode will send it;
				// this class never clears the flag.
				set{
					has_field.set_field((int)fields.frd_id, true);
					_frd_id = value;
				}
			}
			public bool HasFrd_id{
				get{ return has_field.has_field((int)fields.frd_id); }
			}

			protected override void decode ()
			{
				int tag = -1;
				// The loop ends when read_tag returns -1; tags not listed in fields fall to the
				// default branch, which passes them to read_unknow_data so the loop can go on to
				// the next tag.
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.frd_id:
						frd_id = deserialize.read_integer ();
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
				if (this.has_field.has_field ((int)fields.frd_id)) {
					this.serialize.write_integer (this.frd_id, (int)fields.frd_id);
				}
				return this.serialize.close ();
			}

		} //end of class request

		public class response : SprotoTypeBase {
			private static int max_field_count = 3;
			enum fields {
				error_code = 0,
				frd_id = 1,
				info = 2,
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
			/// _info is null until assigned, the C# default, so check HasInfo before iterating.
			/// </summary>
			List<prize_draw_info> _info;
			public List<prize_draw_info> info
			{
				get{ return _info;}
				set{
					has_field.set_field((int)fields.info, true);
					_info = value;
				}
			}
			public bool HasInfo{
				get{ return has_field.has_field((int)fields.info); }
			}

			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.error_code:
						error_code = deserialize.read_integer ();
						break;
					case fields.frd_id:
						frd_id = deserialize.read_integer ();
						break;
					case fields.info:
						// Example: a reply with tags 0 and 2 fills error_code and info; HasFrd_id
						// stays false and frd_id reads 0.
						info = deserialize.read_obj_list <prize_draw_info>();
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
				if (this.has_field.has_field ((int)fields.info)) {
					// The list is passed whole and written under tag 2.
					this.serialize.write_obj <prize_draw_info>(this.info, (int)fields.info);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
