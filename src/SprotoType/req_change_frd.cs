/*
 * Carries a friend-change exchange. The request sends one integer, frdid, at tag 0. The response
 * returns error_code at tag 0 and frd_id at tag 1. The request spells the field frdid while the
 * response uses frd_id, and both are plain longs. Each side writes only the fields whose setters
 * ran and decodes through those same setters.
 */
using Sproto;

namespace SprotoType
{
	public class req_change_frd
	{
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// With one field, only tag 0 is tracked, and decode skips any other tag in incoming
			/// bytes.
			/// </summary>
			private static int max_field_count = 1;
			public request() : base(max_field_count) { }
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						this.frdid = deserialize.read_integer ();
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
					this.serialize.write_integer (this.frdid, 0);
				}
				// With frdid unset, this encodes an empty message, because the only field is left
				// out.
				return this.serialize.close();
			}
			long _frdid;
			public long frdid {
				get { return this._frdid;}
				set { this.has_field.set_field(0, true); this._frdid = value; }
			}
			public bool HasFrdid {
				get { return this.has_field.has_field (0); }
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
						this.frd_id = deserialize.read_integer ();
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
					this.serialize.write_integer (this.frd_id, 1);
				}
				return this.serialize.close();
			}
			long _error_code;
			long _frd_id;
			/// <summary>
			/// Defaults to 0 when absent, so HasError_code is what tells an omitted code from an
			/// explicit zero.
			/// </summary>
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
			public long frd_id {
				get { return this._frd_id;}
				set { this.has_field.set_field(1, true); this._frd_id = value; }
			}
			public bool HasFrd_id {
				get { return this.has_field.has_field (1); }
			}
		}
	}
}
