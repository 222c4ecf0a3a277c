/*
 * Defines a request with no fields and a response holding error_code and a list of
 * stock_market_info. The empty request still opens and closes the serializer, which produces a
 * message with no fields, and its decode only skips whatever tags arrive. Response fields follow
 * the presence rule: setters flag the field in has_field, and encode writes only the flagged
 * fields, in tag order.
 */
using System.Collections.Generic;
using Sproto;
namespace SprotoType
{
	public class req_get_stock_market_info_data 
	{
		public req_get_stock_market_info_data()
		{
		}
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// There are no fields, so every tag read in decode falls to the default branch.
			/// </summary>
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
			/// Nothing is written between open and close; the request carries only the call itself.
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
				info = 1,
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
			/// Null until set or decoded; HasInfo false means the reply carried no tag 1.
			/// </summary>
			List<stock_market_info> _info;
			public List<stock_market_info> info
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
						// The whole list arrives under tag 1 and replaces any earlier value.
						info = deserialize.read_obj_list <stock_market_info>();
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
					this.serialize.write_obj <stock_market_info>(this.info, (int)fields.info);
				}
				return this.serialize.close ();
			}

		} //end of class response

	}
}
