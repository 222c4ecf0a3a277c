/*
 * Serializes req_set_auto_exp_lvl_data. The request sends a single integer lvl, and the response
 * sends error_code plus lvl. Setters mark presence in has_field, encode writes only marked tags in
 * ascending order, and the buffer constructors decode at once. lvl is tag 0 in the request but tag
 * 1 in the response, because error_code holds tag 0 there.
 */
using Sproto;

namespace SprotoType
{
    //请求 设置自动经验传承  
    public class req_set_auto_exp_lvl_data
    {
        /*
            对应C2S协议 req_set_auto_exp_lvl_data.
        */
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// This matches the single tag 0 that decode and encode handle below.
            /// </summary>
            private static int max_field_count = 1;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                // The loop runs until read_tag gives -1. A buffer with no tags leaves lvl at 0 and
                // HasLvl false.
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            //lvl
                            this.lvl = base.deserialize.read_integer();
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
                // Example: lvl = 3 writes tag 0 with value 3. With lvl unset, encode writes
                // nothing between open and close.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.lvl, 0);
                }

                return base.serialize.close(); ;
            }
            long _lvl;
            public long lvl
            {
                get { return _lvl; }

                set
                {

                    // Setting lvl, even to 0, marks tag 0 present so it is sent. The setters here
                    // only set the bit and never clear it.
                    this.has_field.set_field(0, true);

                    _lvl = value;

                }
            }
            public bool HasLvl { get { return this.has_field.has_field(0); } }
        }

        /*
            对应S2C协议 req_set_auto_exp_lvl_data.
        */
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// There are two tags: error_code at 0 and lvl at 1.
            /// </summary>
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
                        // Tag 1 fills lvl here. In the request class the same tag would fall to
                        // the default branch and not be stored.
                        case 1:
                            //lvl
                            this.lvl = base.deserialize.read_integer();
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
                // error_code and lvl are checked separately, so a response can carry either one
                // without the other.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.error_code, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.lvl, 1);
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
            long _lvl;
            public long lvl
            {
                get { return _lvl; }

                set
                {

                    // Index 1 must match the tag that encode writes and decode reads for lvl.
                    this.has_field.set_field(1, true);

                    _lvl = value;

                }
            }
            public bool HasLvl { get { return this.has_field.has_field(1); } }
        }
    }
}
