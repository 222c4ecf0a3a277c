/*
 * Defines a message pair whose request carries one string, redemption_code, and whose response
 * carries only error_code. The string goes through read_string and write_string, unlike the
 * integer fields in the other messages. As with other fields, the setter marks presence, so encode
 * omits the code entirely when it was never assigned.
 */
using Sproto;
namespace SprotoType
{
	public class req_redemption_code 
	{
		public req_redemption_code()
		{
		}
		public class request : SprotoTypeBase
		{
			private static int max_field_count = 1;
			enum fields {
				redemption_code = 0,
			}
			public request() : base(max_field_count)
			{
			}
			public request(byte[] buffer) : base(max_field_count, buffer) 
		    {
				decode();
			}
			/// <summary>
			/// Null until set, the C# default for string; assigning null still turns on the
			/// presence flag.
			/// </summary>
			string _redemption_code;
			public string redemption_code
			{
				get{ return _redemption_code;}
				set{
					has_field.set_field((int)fields.redemption_code, true);
					_redemption_code = value;
				}
			}
			public bool HasRedemption_code{
				get{ return has_field.has_field((int)fields.redemption_code); }
			}

			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.redemption_code:
						redemption_code = deserialize.read_string ();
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
				// Only a flagged code is written; an unset one yields a request with no fields.
				if (this.has_field.has_field ((int)fields.redemption_code)) {
					this.serialize.write_string (this.redemption_code, (int)fields.redemption_code);
				}
				return this.serialize.close ();
			}

		} //end of class request

		public class response : SprotoTypeBase {
			private static int max_field_count = 1;
			enum fields {
				error_code = 0,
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
			/// error_code is the only known tag; any other tag is passed to read_unknow_data.
			/// </summary>
			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch ((fields)tag) {
					case fields.error_code:
						error_code = deserialize.read_integer ();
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
				// Omitted when unset, so the decoder sees HasError_code false rather than a 0.
				if (this.has_field.has_field ((int)fields.error_code)) {
					this.serialize.write_integer (this.error_code, (int)fields.error_code);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
