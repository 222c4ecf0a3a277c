/*
 * Handles req_set_guide_data. The request sends a guide_id integer, and the response sends
 * error_code and guide_id. Setters record presence in has_field, encode writes only recorded
 * fields, and the buffer constructors decode on creation. guide_id moves from tag 0 in the request
 * to tag 1 in the response.
 */
using Sproto;

namespace SprotoType
{
    //设置新手向导 
    public class req_set_guide_data
    {
        /*
            对应C2S协议 req_set_guide_data.
        */
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// This count covers the single tag 0 used by decode and encode.
            /// </summary>
            private static int max_field_count = 1;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                // Reading stops at read_tag's -1. An empty buffer yields guide_id 0 with
                // HasGuide_id false.
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            //guide_id
                            this.guide_id = base.deserialize.read_integer();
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
                // Example: guide_id = 5 writes one tag, 0, with value 5. If guide_id is never
                // assigned, nothing is written for it.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.guide_id, 0);
                }

                return base.serialize.close(); ;
            }
            long _guide_id;
            public long guide_id
            {
                get { return _guide_id; }

                set
                {

                    // The bit is set on every assignment, including a repeat of the same value or
                    // 0, and no code here resets it.
                    this.has_field.set_field(0, true);

                    _guide_id = value;

                }
            }
            public bool HasGuide_id { get { return this.has_field.has_field(0); } }
        }

        /*
            对应S2C协议 req_set_guide_data.
        */
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// There are two tags: error_code first at 0, then guide_id at 1.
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
                        // guide_id is read from tag 1 here. A tag 1 inside a request buffer would
                        // instead be skipped by the default branch.
                        case 1:
                            //guide_id
                            this.guide_id = base.deserialize.read_integer();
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
                // Each field is tested on its own, so a response may carry only error_code, only
                // guide_id, both or neither.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.error_code, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.guide_id, 1);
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
            long _guide_id;
            public long guide_id
            {
                get { return _guide_id; }

                set
                {

                    // Index 1 keeps HasGuide_id, encode and decode pointing at the same tag.
                    this.has_field.set_field(1, true);

                    _guide_id = value;

                }
            }
            public bool HasGuide_id { get { return this.has_field.has_field(1); } }
        }
    }
}
