/*
 * Describes one inventory item: an integer id at tag 0 and a quantity at tag 1 that travels as a
 * string, not a number. Each element of req_backpack_data's props list is decoded into this type.
 */
using Sproto;

namespace SprotoType
{
	public class prop : SprotoTypeBase
	{
		private static int max_field_count = 2;
		public prop() : base(max_field_count) { }
		public prop(byte[] buffer) : base(max_field_count, buffer) { decode (); }

		protected override void decode()
		{
			int tag = -1;
			while (-1 != (tag = deserialize.read_tag())) {
				switch (tag) {
				case 0:
					this.id = deserialize.read_integer ();
					break;
				case 1:
					this.quantity = deserialize.read_string ();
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
				this.serialize.write_integer (this.id, 0);
			}
			if (has_field.has_field (1)) {
				this.serialize.write_string (this.quantity, 1);
			}
			return this.serialize.close();
		}
		long _id;
		string _quantity;
		public long id {
			get { return this._id;}
			set { this.has_field.set_field(0, true); this._id = value; }
		}
		public bool HasId {
			get { return this.has_field.has_field (0); }
		}
		/// <summary>
		/// Holds whatever text the sender wrote, so a numeric count must be parsed by the caller.
		/// An unset quantity reads as null.
		/// </summary>
		public string quantity {
			get { return this._quantity;}
			set { this.has_field.set_field(1, true); this._quantity = value; }
		}
		public bool HasQuantity {
			get { return this.has_field.has_field (1); }
		}
	}

}
