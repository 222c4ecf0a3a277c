/*
 * Carries a prize draw's pd_id and status as two integer fields, at tags 0 and 1. It uses the same
 * set-tracking scheme as the other messages here: the property setters mark has_field, and encode
 * skips unmarked fields.
 */
using Sproto;

namespace SprotoType
{
	public class prize_draw_info : SprotoTypeBase
	{
		private static int max_field_count = 2;
		public prize_draw_info() : base(max_field_count) { }
		/// <summary>
		/// Decoding happens at once, so an instance built from bytes already reports HasPd_id or
		/// HasStatus as true for each tag the buffer held.
		/// </summary>
		public prize_draw_info(byte[] buffer) : base(max_field_count, buffer) { decode (); }

		protected override void decode()
		{
			int tag = -1;
			while (-1 != (tag = deserialize.read_tag())) {
				switch (tag) {
				case 0:
					this.pd_id = deserialize.read_integer ();
					break;
				case 1:
					this.status = deserialize.read_integer ();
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
				this.serialize.write_integer (this.pd_id, 0);
			}
			if (has_field.has_field (1)) {
				this.serialize.write_integer (this.status, 1);
			}
			return this.serialize.close();
		}
		long _pd_id;
		long _status;
		public long pd_id {
			get { return this._pd_id;}
			set { this.has_field.set_field(0, true); this._pd_id = value; }
		}
		public bool HasPd_id {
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
