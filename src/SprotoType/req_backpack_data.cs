/*
 * Fetches the backpack contents. The request is empty. The response carries an error_code at tag 0
 * and a list of items that read_obj_list decodes, one prop per element. Setting either response
 * property marks its bit in has_field, and encode checks those bits before writing.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
	public class req_backpack_data
	{
		public class request : SprotoTypeBase
		{
			private static int max_field_count = 0;
			public request() : base(max_field_count) { }
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					default:
						deserialize.read_unknow_data();
						break;
					}
				}
			}

			/// <summary>
			/// Opening and closing with nothing in between yields an encoded message with no
			/// fields.
			/// </summary>
			public override int encode(SprotoStream stream)
			{
				this.serialize.open(stream);
				return this.serialize.close();
			}
		}
		public class response : SprotoTypeBase
		{
			private static int max_field_count = 3;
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
				case 2:
					// Assigning through the props setter marks the list as present, even if the
					// list is empty.
					this.props = deserialize.read_obj_list < prop>(); 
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
				this.serialize.write_obj(this.props, 2);
			}
			return this.serialize.close();
		}
			long _error_code;
			List<prop> _props;
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
			/// <summary>
			/// Returns null until a list is set or decoded, so callers need HasProps or a null
			/// check before iterating.
			/// </summary>
			public List<prop> props {
				get { return (this._props);}
				set { this.has_field.set_field(1, true); this._props = value; }
			}
			public bool HasProps {
				get { return this.has_field.has_field (1); }
			}
		}
	}

}
