/*
 * Holds an online task's id and status as a Sproto message with two integer fields, at tags 0 and
 * 1. Setting either property marks its bit in has_field, and encode writes only marked fields.
 * Decode, which the byte-array constructor runs, fills the fields through the same properties.
 */
using Sproto;

namespace SprotoType
{
	public class online_task : SprotoTypeBase
	{
		private static int max_field_count = 2;
		public online_task() : base(max_field_count) { }
		public online_task(byte[] buffer) : base(max_field_count, buffer) { decode (); }

		protected override void decode()
		{
			int tag = -1;
			while (-1 != (tag = deserialize.read_tag())) {
				switch (tag) {
				case 0:
					this.id = deserialize.read_integer ();
					break;
				case 1:
					this.status = deserialize.read_integer ();
					break;
				default:
					// Skipping unrecognised tags lets parsing continue when the sender's message
					// has more fields than this one knows.
					deserialize.read_unknow_data();
					break;
				}
			}
		}

		public override int encode(SprotoStream stream)
		{
			this.serialize.open(stream);
			if (has_field.has_field (0)) {
				this.serialize.write_integer (this.id, 0);
			}
			if (has_field.has_field (1)) {
				this.serialize.write_integer (this.status, 1);
			}
			return this.serialize.close();
		}
		long _id;
		long _status;
		public long id {
			get { return this._id;}
			set { this.has_field.set_field(0, true); this._id = value; }
		}
		public bool HasId {
			get { return this.has_field.has_field (0); }
		}
		public long status {
			get { return this._status;}
			set { this.has_field.set_field(1, true); this._status = value; }
		}
		public bool HasStatus {
			get { return this.has_field.has_field (1); }
		}
	}

}
