/*
 * Reads and writes req_set_time_task_data. The request sends task_id, status and end_time at tags
 * 0 to 2. The response adds error_code at tag 0 and shifts those three to tags 1 to 3. Setters
 * mark presence in has_field, encode sends only marked fields in ascending tag order, and the
 * buffer constructors decode on creation.
 */
using Sproto;

namespace SprotoType
{
    /// <summary>
    /// The outer class only groups the nested request and response and holds no state of its own.
    /// </summary>
    public class req_set_time_task_data
    {
        /*
            对应C2S协议 req_set_time_task_data.
        */
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Three tags, 0 to 2, one for each integer field below.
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
                            //task_id
                            this.task_id = base.deserialize.read_integer();
                            break;
                        case 1:
                            //status
                            this.status = base.deserialize.read_integer();
                            break;
                        // end_time is read as a long like the other fields; this class applies no
                        // unit, range or time conversion to it.
                        case 2:
                            //end_time
                            this.end_time = base.deserialize.read_integer();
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
                // Example: task_id = 101 and status = 2 set writes tags 0 and 1. end_time stays
                // out and decodes as 0 with HasEnd_time false.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.task_id, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.status, 1);
                }

                if (this.has_field.has_field(2))
                {
                    base.serialize.write_integer(this.end_time, 2);
                }

                return base.serialize.close(); ;
            }
            long _task_id;
            public long task_id
            {
                get { return _task_id; }

                set
                {

                    // Marking presence here is what makes encode include task_id; a field assigned
                    // 0 is still sent.
                    this.has_field.set_field(0, true);

                    _task_id = value;

                }
            }
            public bool HasTask_id { get { return this.has_field.has_field(0); } }
            long _status;
            public long status
            {
                get { return _status; }

                set
                {

                    this.has_field.set_field(1, true);

                    _status = value;

                }
            }
            public bool HasStatus { get { return this.has_field.has_field(1); } }
            long _end_time;
            public long end_time
            {
                get { return _end_time; }

                set
                {

                    this.has_field.set_field(2, true);

                    _end_time = value;

                }
            }
            public bool HasEnd_time { get { return this.has_field.has_field(2); } }
        }

        /*
            对应S2C协议 req_set_time_task_data.
        */
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// Four tags: error_code at 0, then task_id, status and end_time at 1 to 3.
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
                        // Tag 0 fills error_code in this class but task_id in the request, so the
                        // two classes cannot read each other's buffers.
                        case 0:
                            //error_code
                            this.error_code = base.deserialize.read_integer();
                            break;
                        case 1:
                            //task_id
                            this.task_id = base.deserialize.read_integer();
                            break;
                        case 2:
                            //status
                            this.status = base.deserialize.read_integer();
                            break;
                        case 3:
                            //end_time
                            this.end_time = base.deserialize.read_integer();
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
                // Each of the four fields is checked independently before it is written, so absent
                // ones cost nothing on the wire.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.error_code, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.task_id, 1);
                }

                if (this.has_field.has_field(2))
                {
                    base.serialize.write_integer(this.status, 2);
                }

                if (this.has_field.has_field(3))
                {
                    base.serialize.write_integer(this.end_time, 3);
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
            long _task_id;
            public long task_id
            {
                get { return _task_id; }

                set
                {

                    this.has_field.set_field(1, true);

                    _task_id = value;

                }
            }
            public bool HasTask_id { get { return this.has_field.has_field(1); } }
            long _status;
            public long status
            {
                get { return _status; }

                set
                {

                    this.has_field.set_field(2, true);

                    _status = value;

                }
            }
            public bool HasStatus { get { return this.has_field.has_field(2); } }
            long _end_time;
            public long end_time
            {
                get { return _end_time; }

                set
                {

                    // end_time uses index 3 here, one above the request's 2, because error_code
                    // took index 0.
                    this.has_field.set_field(3, true);

                    _end_time = value;

                }
            }
            public bool HasEnd_time { get { return this.has_field.has_field(3); } }
        }
    }
}
