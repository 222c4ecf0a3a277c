/*
 * Defines a message pair with an empty request and a response holding two integers, error_code and
 * watch_count. The request encodes to a message with no fields and decodes by skipping any tags it
 * meets. In the response both integers start at 0 and are marked present only by their setters,
 * which decode calls for each tag it finds. A reply lacking tag 1 therefore leaves watch_count at
 * 0 with HasWatch_count false.
 */
using Sproto;
namespace SprotoType
{
	public class req_get_zq_video_data 
	{
		public req_get_zq_video_data()
		{
		}
		public class request : SprotoTypeBase
		{
			private static int max_field_count = 0;
			enum fields {
			}
			public request() : base(max_field_count)
			{
			}
			public request(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}

			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					default:
						deserialize.read_unknow_data ();
						break;
					}
				}
			}
			/// <summary>
			/// Open then close with nothing in between: the request carries no data.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				return this.serialize.close ();
			}

		} //end of class request

		public class response : SprotoTypeBase {
			private static int max_field_count = 2;
			enum fields {
				error_code = 0,
				watch_count = 1,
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
			/// <summary>
			/// A 0 here is ambiguous on its own; HasWatch_count tells a sent 0 from a missing
			/// field.
			/// </summary>
			long _watch_count;
			public long watch_count
			{
				get{ return _watch_count;}
				set{
					has_field.set_field((int)fields.watch_count, true);
					_watch_count = value;
				}
			}
			public bool HasWatch_count{
				get{ return has_field.has_field((int)fields.watch_count); }
			}

			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.error_code:
						error_code = deserialize.read_integer ();
						break;
					case fields.watch_count:
						watch_count = deserialize.read_integer ();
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
				// Written only when flagged, so a response built with just error_code set omits
				// tag 1.
				if (this.has_field.has_field ((int)fields.watch_count)) {
					this.serialize.write_integer (this.watch_count, (int)fields.watch_count);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
