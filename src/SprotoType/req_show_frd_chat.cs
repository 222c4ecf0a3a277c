/*
 * Encodes and decodes req_show_frd_chat. The request sends frd_id, chat_id and read at tags 0 to
 * 2. The response sends error_code, frd_id and chat_id at tags 0 to 2 and has no read field.
 * Setters record presence in has_field, encode writes only recorded fields, and the byte-array
 * constructors decode immediately. The same tag can mean different fields in the two classes, for
 * example tag 2 is read in the request and chat_id in the response.
 */
using Sproto;

namespace SprotoType
{
    //请求 将聊天框铺满聊天记录 
    public class req_show_frd_chat
    {
        /*
            对应C2S协议 req_show_frd_chat.
        */
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Three tags, 0 to 2: frd_id, chat_id and read.
            /// </summary>
            private static int max_field_count = 3;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        case 0:
                            //frd_id
                            this.frd_id = base.deserialize.read_integer();
                            break;
                        case 1:
                            //chat_id
                            this.chat_id = base.deserialize.read_integer();
                            break;
                        // read is a plain integer at tag 2; this class attaches no further meaning
                        // to its value.
                        case 2:
                            //read
                            this.read = base.deserialize.read_integer();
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
                // Example: frd_id = 4 and chat_id = 17 set with read unassigned writes tags 0 and
                // 1. The receiver sees read as 0 with HasRead false.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.frd_id, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.chat_id, 1);
                }

                if (this.has_field.has_field(2))
                {
                    base.serialize.write_integer(this.read, 2);
                }

                return base.serialize.close(); ;
            }
            long _frd_id;
            public long frd_id
            {
                get { return _frd_id; }

                set
                {

                    this.has_field.set_field(0, true);

                    _frd_id = value;

                }
            }
            public bool HasFrd_id { get { return this.has_field.has_field(0); } }
            long _chat_id;
            public long chat_id
            {
                get { return _chat_id; }

                set
                {

                    this.has_field.set_field(1, true);

                    _chat_id = value;

                }
            }
            public bool HasChat_id { get { return this.has_field.has_field(1); } }
            long _read;
            public long read
            {
                get { return _read; }

                set
                {

                    // read is marked present on any assignment, so read = 0 is sent explicitly
                    // rather than omitted.
                    this.has_field.set_field(2, true);

                    _read = value;

                }
            }
            public bool HasRead { get { return this.has_field.has_field(2); } }
        }

        /*
            对应S2C协议 req_show_frd_chat.
        */
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// Also three tags, but error_code takes tag 0, so frd_id and chat_id move to 1 and 2
            /// and read is dropped.
            /// </summary>
            private static int max_field_count = 3;
            public response() : base(max_field_count) { }
            public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        // error_code goes through its setter like every other field, so
                        // HasError_code reports whether tag 0 arrived.
                        case 0:
                            //error_code
                            this.error_code = base.deserialize.read_integer();
                            break;
                        case 1:
                            //frd_id
                            this.frd_id = base.deserialize.read_integer();
                            break;
                        case 2:
                            //chat_id
                            this.chat_id = base.deserialize.read_integer();
                            break;
                        // The response handles no tag above 2, so any such tag is passed to
                        // read_unknow_data instead of being stored.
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
                // The three fields are written only if set, in tag order 0, 1, 2.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.error_code, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.frd_id, 1);
                }

                if (this.has_field.has_field(2))
                {
                    base.serialize.write_integer(this.chat_id, 2);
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
            long _frd_id;
            public long frd_id
            {
                get { return _frd_id; }

                set
                {

                    this.has_field.set_field(1, true);

                    _frd_id = value;

                }
            }
            public bool HasFrd_id { get { return this.has_field.has_field(1); } }
            long _chat_id;
            public long chat_id
            {
                get { return _chat_id; }

                set
                {

                    // chat_id uses index 2 here and index 1 in the request; both indexes must
                    // match their own class's tags.
                    this.has_field.set_field(2, true);

                    _chat_id = value;

                }
            }
            public bool HasChat_id { get { return this.has_field.has_field(2); } }
        }
    }
}
