/*
 * Serializes req_set_prize_draw_data. The request sends frd_id, a list of prize_draw_info records
 * and an integer type at tags 0 to 2. The response puts error_code at tag 0 and carries the same
 * three fields shifted to tags 1 to 3. Every setter marks presence in has_field, encode writes
 * only marked tags, and the byte-array constructors decode at once.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    //赠送抽奖券
    public class req_set_prize_draw_data
    {
        /*
            对应C2S协议 req_set_prize_draw_data.
        */
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Three tags, 0 to 2: frd_id, info and type.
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
                        // The list of prize_draw_info records is built by read_obj_list and passed
                        // through the setter, which marks tag 1 present.
                        case 1:
                            //info
                            this.info = base.deserialize.read_obj_list<SprotoType.prize_draw_info>();
                            break;
                        case 2:
                            //type
                            this.type = base.deserialize.read_integer();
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
                // Example: frd_id = 9 and type = 1 set with info unassigned writes tags 0 and 2.
                // The receiver then gets info null and HasInfo false.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.frd_id, 0);
                }

                if (this.has_field.has_field(1))
                {
                    // The list is written as a single tag-1 field. Whether it is sent depends only
                    // on the setter having run, not on its length.
                    base.serialize.write_obj<SprotoType.prize_draw_info>(this.info, 1);
                }

                if (this.has_field.has_field(2))
                {
                    base.serialize.write_integer(this.type, 2);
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
            List<SprotoType.prize_draw_info> _info;
            public List<SprotoType.prize_draw_info> info
            {
                get { return _info; }

                set
                {

                    // Assignment keeps a reference to the caller's list, so changes made to it
                    // before encode are what gets written.
                    this.has_field.set_field(1, true);

                    _info = value;

                }
            }
            public bool HasInfo { get { return this.has_field.has_field(1); } }
            long _type;
            public long type
            {
                get { return _type; }

                set
                {

                    this.has_field.set_field(2, true);

                    _type = value;

                }
            }
            public bool HasType { get { return this.has_field.has_field(2); } }
        }

        /*
            对应S2C协议 req_set_prize_draw_data.
        */
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// Four tags, because error_code adds tag 0 in front of frd_id, info and type.
            /// </summary>
            private static int max_field_count = 4;
            public response() : base(max_field_count) { }
            public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        // error_code is decoded first by tag order, but the loop accepts tags in
                        // whatever order read_tag returns them.
                        case 0:
                            //error_code
                            this.error_code = base.deserialize.read_integer();
                            break;
                        case 1:
                            //frd_id
                            this.frd_id = base.deserialize.read_integer();
                            break;
                        // info sits at tag 2 here against tag 1 in the request. Decoding a buffer
                        // with the wrong class would put values into the wrong fields.
                        case 2:
                            //info
                            this.info = base.deserialize.read_obj_list<SprotoType.prize_draw_info>();
                            break;
                        case 3:
                            //type
                            this.type = base.deserialize.read_integer();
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
                // Example: error_code = 0, frd_id = 9 and type = 1 set writes tags 0, 1 and 3. The
                // list tag 2 is skipped until info is assigned.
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
                    base.serialize.write_obj<SprotoType.prize_draw_info>(this.info, 2);
                }

                if (this.has_field.has_field(3))
                {
                    base.serialize.write_integer(this.type, 3);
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
            List<SprotoType.prize_draw_info> _info;
            public List<SprotoType.prize_draw_info> info
            {
                get { return _info; }

                set
                {

                    this.has_field.set_field(2, true);

                    _info = value;

                }
            }
            public bool HasInfo { get { return this.has_field.has_field(2); } }
            long _type;
            public long type
            {
                get { return _type; }

                set
                {

                    // type takes index 3 here and index 2 in the request; each index must match
                    // its own class's tags.
                    this.has_field.set_field(3, true);

                    _type = value;

                }
            }
            public bool HasType { get { return this.has_field.has_field(3); } }
        }
    }
}
