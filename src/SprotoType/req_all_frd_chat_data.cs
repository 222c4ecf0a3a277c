/*
 * Requests the chat summaries for all friends. The request has no fields, so its encode only opens
 * and closes the stream, and its decode skips any tags it meets. The response holds an error_code
 * at tag 0 and a list at tag 1, which read_obj_list decodes element by element into frd_brief_info
 * objects.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
	public class req_all_frd_chat_data
	{
		public class request : SprotoTypeBase
		{
			private static int max_field_count = 0;
			public request() : base(max_field_count) { }
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				// With no known tags, every field goes to read_unknow_data, so extra fields from a
				// sender are consumed rather than rejected.
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					default:
						deserialize.read_unknow_data();
						break;
					}
				}
			}

			public override int encode(SprotoStream stream)
			{
				this.serialize.open(stream);
				return this.serialize.close();
			}
		}
		public class response : SprotoTypeBase
		{
			private static int max_field_count = 2;
			public response() : base(max_field_count) { }
			public response(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
		{
			int tag = -1;
			while (-1 != (tag = deserialize.read_tag())) {
				switch (tag) {
				case 0:
					this.error_code = deserialize.read_integer ();
					break;
				case 1:
					this.frd_chat_info = deserialize.read_obj_list < frd_brief_info>(); 
					break;
					default:
						deserialize.read_unknow_data();
						break;
				}
			}
		}

		public override int encode(SprotoStream stream)
		{
			this.serialize.open(stream);
			if (has_field.has_field (0)) {
				this.serialize.write_integer (this.error_code, 0);
			}
			if (has_field.has_field (1)) {
				this.serialize.write_obj(this.frd_chat_info, 1);
			}
			return this.serialize.close();
		}
			long _error_code;
			List<frd_brief_info> _frd_chat_info;
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
			/// <summary>
			/// Null until decoded or set. After a decode that lacked tag 1, HasFrd_chat_info is
			/// false and this returns null.
			/// </summary>
			public List<frd_brief_info> frd_chat_info {
				get { return (this._frd_chat_info);}
				set { this.has_field.set_field(1, true); this._frd_chat_info = value; }
			}
			public bool HasFrd_chat_info {
				get { return this.has_field.has_field (1); }
			}
		}
	}

}
