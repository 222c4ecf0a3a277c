/*
 * Carries a per-friend chat query. The request sends frd_id at tag 0. The response returns
 * error_code and frd_id as integers at tags 0 and 1, plus two lists of longs: show_ids at tag 2
 * and not_read_ids at tag 3. The lists are read by read_integer_list and written by the list
 * overload of write_integer. All four response properties mark their has_field bit when set, and
 * encode emits only marked fields in ascending tag order.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
	public class req_frd_chat_data
	{
		public class request : SprotoTypeBase
		{
			private static int max_field_count = 1;
			public request() : base(max_field_count) { }
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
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
					this.serialize.write_integer (this.frd_id, 0);
				}
				return this.serialize.close();
			}
			long _frd_id;
			public long frd_id {
				get { return this._frd_id;}
				set { this.has_field.set_field(0, true); this._frd_id = value; }
			}
			public bool HasFrd_id {
				get { return this.has_field.has_field (0); }
			}
		}
		public class response : SprotoTypeBase
		{
			/// <summary>
			/// Four tracked fields, tags 0 to 3. Adding a list field means raising this count and
			/// adding matching decode and encode branches.
			/// </summary>
			private static int max_field_count = 4;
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
				case 2:
					// read_integer_list returns the whole list in one read, and the assignment
					// replaces any earlier list rather than appending to it.
					this.show_ids = deserialize.read_integer_list ();
					break;
				case 3:
					this.not_read_ids = deserialize.read_integer_list ();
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
			if (has_field.has_field (2)) {
				// This call passes a List<long>, so the list overload of write_integer is chosen
				// and the whole list goes out as one field at tag 2.
				this.serialize.write_integer (this.show_ids, 2);
			}
			if (has_field.has_field (3)) {
				this.serialize.write_integer (this.not_read_ids, 3);
			}
			return this.serialize.close();
		}
			long _error_code;
			long _frd_id;
			List<long> _show_ids;
			List<long> _not_read_ids;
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
			public List<long> show_ids {
				get { return (this._show_ids);}
				set { this.has_field.set_field(2, true); this._show_ids = value; }
			}
			public bool HasShow_ids {
				get { return this.has_field.has_field (2); }
			}
			/// <summary>
			/// Null until set or decoded, so check HasNot_read_ids before iterating.
			/// </summary>
			public List<long> not_read_ids {
				get { return (this._not_read_ids);}
				set { this.has_field.set_field(3, true); this._not_read_ids = value; }
			}
			public bool HasNot_read_ids {
				get { return this.has_field.has_field (3); }
			}
		}
	}

}
