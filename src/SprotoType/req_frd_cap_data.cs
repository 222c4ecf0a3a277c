/*
 * Requests data for one friend by frd_id. The request holds frd_id at tag 0. The response holds
 * error_code at tag 0, frd_id at tag 1 and a list of frd_cap_info objects at tag 2. The response's
 * decode reads integers for the first two tags and uses read_obj_list for the list, assigning
 * through setters so each tag found turns on its Has flag. Encode walks the same tags in order and
 * writes only the fields whose flags are on.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
	public class req_frd_cap_data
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
			/// Three tracked fields, tags 0 to 2, matching the three cases in decode and the three
			/// branches in encode.
			/// </summary>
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
					this.frd_id = deserialize.read_integer ();
					break;
				case 2:
					this.info = deserialize.read_obj_list < frd_cap_info>(); 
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
				// write_obj sends the whole list under tag 2, the same tag decode reads it from.
				this.serialize.write_obj(this.info, 2);
			}
			return this.serialize.close();
		}
			long _error_code;
			long _frd_id;
			List<frd_cap_info> _info;
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
			/// <summary>
			/// Sits at tag 1 in the response, while the request carries frd_id at tag 0.
			/// </summary>
			public long frd_id {
				get { return this._frd_id;}
				set { this.has_field.set_field(1, true); this._frd_id = value; }
			}
			public bool HasFrd_id {
				get { return this.has_field.has_field (1); }
			}
			/// <summary>
			/// Null until set or decoded, so check HasInfo before iterating.
			/// </summary>
			public List<frd_cap_info> info {
				get { return (this._info);}
				set { this.has_field.set_field(2, true); this._info = value; }
			}
			public bool HasInfo {
				get { return this.has_field.has_field (2); }
			}
		}
	}

}
