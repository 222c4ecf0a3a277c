/*
 * Maps req_set_frd_personal_pofile_data to and from the sproto wire format. The request sends six
 * integers: frd_id, career, birthday, hw, measurements and hobby. The response sends error_code in
 * place of frd_id, followed by the same five integers. Each setter marks its tag in has_field, and
 * encode emits only marked tags, from lowest to highest. Buffer constructors decode immediately.
 * career through hobby keep tags 1 to 5 in both classes, while tag 0 means frd_id in the request
 * and error_code in the response.
 */
using Sproto;

namespace SprotoType
{
    //设置他人资料
    public class req_set_frd_personal_pofile_data
    {
        /*
            对应C2S协议 req_set_frd_personal_pofile_data.
        */
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Six tags, 0 through 5. The switch in decode, the checks in encode and the setter
            /// indexes all rely on this numbering.
            /// </summary>
            private static int max_field_count = 6;
            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                // The loop stops when read_tag returns -1. Fields whose tags never appear keep the
                // long default 0 and report false from their Has property.
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        // Tag 0 is frd_id in this class only; the response has no frd_id and uses
                        // tag 0 for error_code.
                        case 0:
                            //frd_id
                            this.frd_id = base.deserialize.read_integer();
                            break;
                        case 1:
                            //career
                            this.career = base.deserialize.read_integer();
                            break;
                        // birthday, like every field here, arrives through read_integer as a long;
                        // nothing in this class checks its range or format.
                        case 2:
                            //birthday
                            this.birthday = base.deserialize.read_integer();
                            break;
                        // hw is stored under its own name as a plain integer at tag 3 in both
                        // classes.
                        case 3:
                            //hw
                            this.hw = base.deserialize.read_integer();
                            break;
                        case 4:
                            //measurements
                            this.measurements = base.deserialize.read_integer();
                            break;
                        case 5:
                            //hobby
                            this.hobby = base.deserialize.read_integer();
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
                // Example: a request with frd_id = 12 and hobby = 4 set writes tags 0 and 5 only.
                // Tags 1 to 4 are left out, and the receiver decodes them as 0 with their Has
                // flags false.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.frd_id, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.career, 1);
                }

                if (this.has_field.has_field(2))
                {
                    base.serialize.write_integer(this.birthday, 2);
                }

                if (this.has_field.has_field(3))
                {
                    base.serialize.write_integer(this.hw, 3);
                }

                if (this.has_field.has_field(4))
                {
                    base.serialize.write_integer(this.measurements, 4);
                }

                if (this.has_field.has_field(5))
                {
                    base.serialize.write_integer(this.hobby, 5);
                }

                return base.serialize.close(); ;
            }
            long _frd_id;
            public long frd_id
            {
                get { return _frd_id; }

                set
                {

                    // The flag is set before the value is stored, and it is set on every
                    // assignment, so even frd_id = 0 is sent.
                    this.has_field.set_field(0, true);

                    _frd_id = value;

                }
            }
            /// <summary>
            /// A caller can use this to tell an absent frd_id from one that was sent as 0.
            /// </summary>
            public bool HasFrd_id { get { return this.has_field.has_field(0); } }
            long _career;
            public long career
            {
                get { return _career; }

                set
                {

                    this.has_field.set_field(1, true);

                    _career = value;

                }
            }
            public bool HasCareer { get { return this.has_field.has_field(1); } }
            long _birthday;
            public long birthday
            {
                get { return _birthday; }

                set
                {

                    this.has_field.set_field(2, true);

                    _birthday = value;

                }
            }
            public bool HasBirthday { get { return this.has_field.has_field(2); } }
            long _hw;
            public long hw
            {
                get { return _hw; }

                set
                {

                    this.has_field.set_field(3, true);

                    _hw = value;

                }
            }
            public bool HasHw { get { return this.has_field.has_field(3); } }
            long _measurements;
            public long measurements
            {
                get { return _measurements; }

                set
                {

                    this.has_field.set_field(4, true);

                    _measurements = value;

                }
            }
            public bool HasMeasurements { get { return this.has_field.has_field(4); } }
            long _hobby;
            public long hobby
            {
                get { return _hobby; }

                set
                {

                    this.has_field.set_field(5, true);

                    _hobby = value;

                }
            }
            public bool HasHobby { get { return this.has_field.has_field(5); } }
        }

        /*
            对应S2C协议 req_set_frd_personal_pofile_data.
        */
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// This count is also six: error_code takes tag 0, and the five profile integers keep
            /// tags 1 to 5.
            /// </summary>
            private static int max_field_count = 6;
            public response() : base(max_field_count) { }
            public response(byte[] buffer) : base(max_field_count, buffer) { decode(); }
            protected override void decode()
            {
                int tag = -1;
                while (-1 != (tag = base.deserialize.read_tag()))
                {
                    switch (tag)
                    {
                        // error_code is decoded the same way as the other integer fields, through
                        // its setter, so HasError_code becomes true.
                        case 0:
                            //error_code
                            this.error_code = base.deserialize.read_integer();
                            break;
                        case 1:
                            //career
                            this.career = base.deserialize.read_integer();
                            break;
                        case 2:
                            //birthday
                            this.birthday = base.deserialize.read_integer();
                            break;
                        case 3:
                            //hw
                            this.hw = base.deserialize.read_integer();
                            break;
                        case 4:
                            //measurements
                            this.measurements = base.deserialize.read_integer();
                            break;
                        case 5:
                            //hobby
                            this.hobby = base.deserialize.read_integer();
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
                // error_code is written first when set, then tags 1 to 5 in order. Any subset,
                // including none, is valid output.
                if (this.has_field.has_field(0))
                {
                    base.serialize.write_integer(this.error_code, 0);
                }

                if (this.has_field.has_field(1))
                {
                    base.serialize.write_integer(this.career, 1);
                }

                if (this.has_field.has_field(2))
                {
                    base.serialize.write_integer(this.birthday, 2);
                }

                if (this.has_field.has_field(3))
                {
                    base.serialize.write_integer(this.hw, 3);
                }

                if (this.has_field.has_field(4))
                {
                    base.serialize.write_integer(this.measurements, 4);
                }

                if (this.has_field.has_field(5))
                {
                    base.serialize.write_integer(this.hobby, 5);
                }

                return base.serialize.close(); ;
            }
            long _error_code;
            public long error_code
            {
                get { return _error_code; }

                set
                {

                    // Assigning error_code marks tag 0. Until then, encode leaves it out and a
                    // receiver reads 0 with HasError_code false.
                    this.has_field.set_field(0, true);

                    _error_code = value;

                }
            }
            public bool HasError_code { get { return this.has_field.has_field(0); } }
            long _career;
            public long career
            {
                get { return _career; }

                set
                {

                    // career uses index 1 here, the same as in the request, so both classes agree
                    // on its tag.
                    this.has_field.set_field(1, true);

                    _career = value;

                }
            }
            public bool HasCareer { get { return this.has_field.has_field(1); } }
            long _birthday;
            public long birthday
            {
                get { return _birthday; }

                set
                {

                    this.has_field.set_field(2, true);

                    _birthday = value;

                }
            }
            public bool HasBirthday { get { return this.has_field.has_field(2); } }
            long _hw;
            public long hw
            {
                get { return _hw; }

                set
                {

                    this.has_field.set_field(3, true);

                    _hw = value;

                }
            }
            public bool HasHw { get { return this.has_field.has_field(3); } }
            long _measurements;
            public long measurements
            {
                get { return _measurements; }

                set
                {

                    this.has_field.set_field(4, true);

                    _measurements = value;

                }
            }
            public bool HasMeasurements { get { return this.has_field.has_field(4); } }
            long _hobby;
            public long hobby
            {
                get { return _hobby; }

                set
                {

                    this.has_field.set_field(5, true);

                    _hobby = value;

                }
            }
            /// <summary>
            /// hobby is the highest tag, 5, which is why max_field_count is 6.
            /// </summary>
            public bool HasHobby { get { return this.has_field.has_field(5); } }
        }
    }
}
