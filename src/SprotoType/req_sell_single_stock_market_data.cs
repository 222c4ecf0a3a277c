/*
 * Encodes and decodes the two messages of req_sell_single_stock_market_data. The request holds the
 * integers buy_id and gold, and the response holds error_code and a list of stock_market_info
 * records. Every property setter sets a bit in the inherited has_field before storing, and encode
 * writes only the tags whose bit is set. The byte-array constructors call decode straight away, so
 * parsed fields come back marked present. Tag numbers start at 0 in each class separately.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    public class req_sell_single_stock_market_data
    {
        /*
            对应C2S协议 req_sell_single_stock_market_data.
        */
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Passed to the base constructor and equal to the number of tags, 0 and 1, that decode
            /// and encode handle here. A new field needs its own tag, a case in decode, a has_field
            /// check in encode and a larger count.
            /// </summary>
            private static int max_field_count = 2;
            public request() : base(max_field_count) { }
            /// <summary>
            /// decode runs inside the constructor, so an instance built from a buffer already has
            /// its fields and presence bits filled when the caller gets it.
            /// </summary>
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                // read_tag yields -1 when no tags remain, which ends the loop. If a tag repeats,
                // the later value overwrites the earlier one through the same setter.
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            //buy_id
                            this.buy_id = base.deserialize.read_integer();
                            break;
                        case 1:
                            //gold
                            this.gold = base.deserialize.read_integer();
                            break;
                        default:
                            base.deserialize.read_unknow_data(); //释放当前未知字段
                            break;
                    }
                }

                return;
            }

            public override int encode(SprotoStream stream)
            {
                base.serialize.open(stream);
                // Only assigned fields are written. With buy_id = 7 set and gold never touched,
                // just tag 0 is emitted, and the receiver sees HasGold false and gold reading 0,
                // the default of a long.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.buy_id, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.gold, 1);
                }

                return base.serialize.close(); ;
            }
            long _buy_id;
            public long buy_id
            {
                get { return _buy_id; }

                set
                {

                    // The bit is set whatever the value, so assigning 0 still marks buy_id present
                    // and sends it, unlike a field left unassigned.
                    this.has_field.set_field(0, true);

                    _buy_id = value;

                }
            }
            public bool HasBuy_id { get { return this.has_field.has_field(0); } }
            long _gold;
            public long gold
            {
                get { return _gold; }

                set
                {

                    this.has_field.set_field(1, true);

                    _gold = value;

                }
            }
            public bool HasGold { get { return this.has_field.has_field(1); } }
        }

        /*
            对应S2C协议 req_sell_single_stock_market_data.
        */
        public class response : SprotoTypeBase
        {
            private static int max_field_count = 2;
            public response() : base(max_field_count) { }
            public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            //error_code
                            this.error_code = base.deserialize.read_integer();
                            break;
                        case 1:
                            //info
                            this.info = base.deserialize.read_obj_list<SprotoType.stock_market_info>();
                            break;
                        default:
                            base.deserialize.read_unknow_data(); //释放当前未知字段
                            break;
                    }
                }

                return;
            }

            public override int encode(SprotoStream stream)
            {
                base.serialize.open(stream);
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.error_code, 0);
                }

                if (this.has_field.has_field(1))
                {
                    // Presence comes from the setter, not from the list contents, so an assigned
                    // empty list or even null gets past this check.
                    base.serialize.write_obj<SprotoType.stock_market_info>(this.info, 1);
                }

                return base.serialize.close(); ;
            }
            long _error_code;
            public long error_code
            {
                get { return _error_code; }

                set
                {

                    this.has_field.set_field(0, true);

                    _error_code = value;

                }
            }
            public bool HasError_code { get { return this.has_field.has_field(0); } }
            List<SprotoType.stock_market_info> _info;
            public List<SprotoType.stock_market_info> info
            {
                get { return _info; }

                set
                {

                    this.has_field.set_field(1, true);

                    _info = value;

                }
            }
            public bool HasInfo { get { return this.has_field.has_field(1); } }
        }
    }
}
