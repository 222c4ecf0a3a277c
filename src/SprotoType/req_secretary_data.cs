/*
 * Defines a message pair: an integer id goes out, and error_code plus a list of secretary_info
 * come back. Setters mark presence in has_field, decode fills fields by tag through those setters,
 * and encode writes only marked fields. The list is read whole with read_obj_list and written
 * whole with write_obj under tag 1.
 */
using System.Collections.Generic;
using Sproto;
namespace SprotoType
{
	public class req_secretary_data 
	{
		public req_secretary_data()
		{
		}
		public class request : SprotoTypeBase
		{
			private static int max_field_count = 1;
			enum fields {
				id = 0,
			}
			public request() : base(max_field_count)
			{
			}
			public request(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}
			/// <summary>
			/// Zero until assigned; an unassigned id is not encoded.
			/// </summary>
			long _id;
			public long id
			{
				get{ return _id;}
				set{
					has_field.set_field((int)fields.id, true);
					_id = value;
				}
			}
			public bool HasId{
				get{ return has_field.has_field((int)fields.id); }
			}

			protected override void decode ()
			{
				int tag = -1;
				// Reads tags until -1; tag 0 is id, and every other tag goes to read_unknow_data.
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.id:
						id = deserialize.read_integer ();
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
				if (this.has_field.has_field ((int)fields.id)) {
					this.serialize.write_integer (this.id, (int)fields.id);
				}
				return this.serialize.close ();
			}

		} //end of class request

		public class response : SprotoTypeBase {
			private static int max_field_count = 2;
			enum fields {
				error_code = 0,
				info = 1,
			}
			public response() : base(max_field_count)
			{
			}
			/// <summary>
			/// Decoding happens here, so a response built from bytes is ready to read when the
			/// constructor returns.
			/// </summary>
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
			/// <summary>
			/// Null until set or decoded; check HasInfo before iterating.
			/// </summary>
			List<secretary_info> _info;
			public List<secretary_info> info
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
					case fields.info:
						// Example: a reply with tags 0 and 1 turns on both Has flags; one with
						// only tag 0 leaves info null.
						info = deserialize.read_obj_list <secretary_info>();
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
				if (this.has_field.has_field ((int)fields.info)) {
					// The list goes out under tag 1, after error_code's tag 0.
					this.serialize.write_obj <secretary_info>(this.info, (int)fields.info);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
