/*
 * Buys on the stock market. The request sends buy_id and gold as integers at tags 0 and 1. The
 * response returns error_code at tag 0 and a list of stock_market_info objects at tag 1. Both
 * halves follow one pattern: property setters flag fields in has_field, encode writes only flagged
 * fields in tag order, and decode (called by the byte-array constructor) fills fields through
 * those setters while skipping unknown tags.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
	public class req_buy_stock_market_data
	{
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// There are two fields, at tags 0 and 1. Adding a field means raising this count along
			/// with adding new decode and encode branches.
			/// </summary>
			private static int max_field_count = 2;
			public request() : base(max_field_count) { }
			public request(byte[] buffer) : base(max_field_count, buffer) { decode (); }

			protected override void decode()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0:
						this.buy_id = deserialize.read_integer ();
						break;
					case 1:
						this.gold = deserialize.read_integer ();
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
					this.serialize.write_integer (this.buy_id, 0);
				}
				if (has_field.has_field (1)) {
					// Leaving gold unset omits tag 1 entirely, so a decoder of this type reports
					// HasGold as false rather than gold as 0.
					this.serialize.write_integer (this.gold, 1);
				}
				return this.serialize.close();
			}
			long _buy_id;
			long _gold;
			public long buy_id {
				get { return this._buy_id;}
				set { this.has_field.set_field(0, true); this._buy_id = value; }
			}
			public bool HasBuy_id {
				get { return this.has_field.has_field (0); }
			}
			public long gold {
				get { return this._gold;}
				set { this.has_field.set_field(1, true); this._gold = value; }
			}
			public bool HasGold {
				get { return this.has_field.has_field (1); }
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
					// The whole list is replaced each time tag 1 is read, with no merging into an
					// earlier value.
					this.info = deserialize.read_obj_list < stock_market_info>(); 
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
				this.serialize.write_obj(this.info, 1);
			}
			return this.serialize.close();
		}
			long _error_code;
			List<stock_market_info> _info;
			public long error_code {
				get { return this._error_code;}
				set { this.has_field.set_field(0, true); this._error_code = value; }
			}
			public bool HasError_code {
				get { return this.has_field.has_field (0); }
			}
			/// <summary>
			/// Null until set or decoded, so check HasInfo before use.
			/// </summary>
			public List<stock_market_info> info {
				get { return (this._info);}
				set { this.has_field.set_field(1, true); this._info = value; }
			}
			public bool HasInfo {
				get { return this.has_field.has_field (1); }
			}
		}
	}

}
