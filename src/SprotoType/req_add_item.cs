/*
 * Pairs the request and response for adding items. The request carries item_id, item_count and mfr
 * as integers at tags 0 to 2. The response answers with error_code, item_id and an item_count that
 * is a string. Each side encodes only the fields whose setters ran and decodes through those
 * setters, so a round trip keeps the same set of present fields. The two item_count fields share a
 * name but not a wire type, so a value cannot be copied between them without conversion.
 */
using Sproto;

namespace SprotoType
{
	public class req_add_item
	{
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// A new field at tag 3 needs this raised to 4, as well as a new case in decode and a
			/// new branch in encode.
			/// </summary>
			private static int max_field_count = 3;
			public request() : base(max_field_count) { }
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						this.item_id = deserialize.read_integer ();
						break;
					case 1:
						this.item_count = deserialize.read_integer ();
						break;
					case 2:
						this.mfr = deserialize.read_integer ();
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
				// Fields are written in ascending tag order, and an unset field is left out
				// entirely rather than sent as zero.
				if (has_field.has_field (0)) {
					this.serialize.write_integer (this.item_id, 0);
				}
				if (has_field.has_field (1)) {
					this.serialize.write_integer (this.item_count, 1);
				}
				if (has_field.has_field (2)) {
					this.serialize.write_integer (this.mfr, 2);
				}
				return this.serialize.close();
			}
			long _item_id;
			long _item_count;
			long _mfr;
			public long item_id {
				get { return this._item_id;}
				set { this.has_field.set_field(0, true); this._item_id = value; }
			}
			public bool HasItem_id {
				get { return this.has_field.has_field (0); }
			}
			public long item_count {
				get { return this._item_count;}
				set { this.has_field.set_field(1, true); this._item_count = value; }
			}
			public bool HasItem_count {
				get { return this.has_field.has_field (1); }
			}
			public long mfr {
				get { return this._mfr;}
				set { this.has_field.set_field(2, true); this._mfr = value; }
			}
			public bool HasMfr {
				get { return this.has_field.has_field (2); }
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
					case 1:
						this.item_id = deserialize.read_integer ();
						break;
					case 2:
						// Read with read_string to match write_string in encode, so changing this
						// field's type means changing both.
						this.item_count = deserialize.read_string ();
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
					this.serialize.write_integer (this.item_id, 1);
				}
				if (has_field.has_field (2)) {
					this.serialize.write_string (this.item_count, 2);
				}
				return this.serialize.close();
			}
			long _error_code;
			long _item_id;
			string _item_count;
			/// <summary>
			/// Reads 0 when the response omitted it, so check HasError_code to tell a missing code
			/// from a zero.
			/// </summary>
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
			public long item_id {
				get { return this._item_id;}
				set { this.has_field.set_field(1, true); this._item_id = value; }
			}
			public bool HasItem_id {
				get { return this.has_field.has_field (1); }
			}
			public string item_count {
				get { return this._item_count;}
				set { this.has_field.set_field(2, true); this._item_count = value; }
			}
			public bool HasItem_count {
				get { return this.has_field.has_field (2); }
			}
		}
	}
}
