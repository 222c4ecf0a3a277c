/*
 * Defines the request and response messages for one call, each encoded and decoded with the Sproto
 * tag-based serializer. Each field setter stores its value and sets a presence bit in the base
 * class's has_field set. encode walks the tags in ascending order and writes only fields whose bit
 * is set. The byte-array constructors run decode, which assigns each tag it reads back through the
 * same setters. A value counts as present only if it was set, so an explicit zero and an untouched
 * field differ on the wire; the request and response number their shared fields differently.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// Container only: its empty constructor holds no state, and the nested request and response
	/// types are what callers build and parse.
	/// </summary>
	public class req_frd_clo_fragment_data
	{
		public req_frd_clo_fragment_data ()
		{
		}

        /// <summary>
        /// Outgoing message whose tags 0 to 6 map, in declaration order, to frd_id, clo_id,
        /// fragment_id, num, status, un_fragment_id and un_num; decode and encode must use the same
        /// mapping, so renumbering one without the other sends values into the wrong fields.
        /// </summary>
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Passed to the base constructor; the presence indices used by the setters below run 0
            /// to 6, so keep this one above the highest index if a field is added.
            /// </summary>
            static int max_field_count = 7;
            public request() : base(max_field_count) {
            }

           
            /// <summary>
            /// Parses the buffer at construction, so any field absent from the buffer keeps its
            /// default of 0 and its Has property reports false.
            /// </summary>
            public request(byte[] buffer) : base(max_field_count, buffer) {
                this.decode();
            }

            private long _frd_id;
            public long frd_id {
                get {
                    return this._frd_id;
                }
                set {
                    // The bit is set whatever the value, so assigning 0 still makes encode emit
                    // tag 0.
                    this.has_field.set_field(0,true);
                    this._frd_id = value;
                }
            }
            /// <summary>
            /// True once frd_id has been assigned, either by a caller or by decode; nothing here
            /// clears the bit, so once set the field is always encoded.
            /// </summary>
            public bool HasFrd_id {
                get {
                    return this.has_field.has_field(0);
                }
            }

            private long _clo_id;
            public long clo_id {
                get {
                    return this._clo_id;
                }
                set {
                    this.has_field.set_field(1,true);
                    this._clo_id = value;
                }
            }
            public bool HasClo_id {
                get {
                    return this.has_field.has_field(1);
                }
            }

            private long _fragment_id;
            public long fragment_id {
                get {
                    return this._fragment_id;
                }
                set {
                    this.has_field.set_field(2,true);
                    this._fragment_id = value;
                }
            }
            public bool HasFragment_id {
                get {
                    return this.has_field.has_field(2);
                }
            }

            private long _num;
            public long num {
                get {
                    return this._num;
                }
                set {
                    this.has_field.set_field(3,true);
                    this._num = value;
                }
            }
            public bool HasNum {
                get {
                    return this.has_field.has_field(3);
                }
            }

            private long _status;
            public long status {
                get {
                    return this._status;
                }
                set {
                    this.has_field.set_field(4,true);
                    this._status = value;
                }
            }
            public bool HasStatus {
                get {
                    return this.has_field.has_field(4);
                }
            }

            private long _un_fragment_id;
            public long un_fragment_id {
                get {
                    return this._un_fragment_id;
                }
                set {
                    this.has_field.set_field(5,true);
                    this._un_fragment_id = value;
                }
            }
            public bool HasUn_fragment_id {
                get {
                    return this.has_field.has_field(5);
                }
            }

            private long _un_num;
            public long un_num {
                get {
                    return this._un_num;
                }
                set {
                    this.has_field.set_field(6,true);
                    this._un_num = value;
                }
            }
            public bool HasUn_num {
                get {
                    return this.has_field.has_field(6);
                }
            }

            
            /// <summary>
            /// Reads tags until read_tag returns -1 and routes each known tag to its setter, so the
            /// presence bits end up matching the tags found in the buffer; fields may arrive in any
            /// order, and if a tag repeats, the later value overwrites the earlier.
            /// </summary>
            protected override void decode() {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag())) {
                    switch (tag) {
                        case 0 :
                            this.frd_id = this.deserialize.read_integer();
                            break;
                        case 1 :
                            this.clo_id = this.deserialize.read_integer();
                            break;
                        case 2 :
                            this.fragment_id = this.deserialize.read_integer();
                            break;
                        case 3 :
                            this.num = this.deserialize.read_integer();
                            break;
                        case 4 :
                            this.status = this.deserialize.read_integer();
                            break;
                        case 5 :
                            this.un_fragment_id = this.deserialize.read_integer();
                            break;
                        case 6 :
                            this.un_num = this.deserialize.read_integer();
                            break;
                    // Tags above 6 are consumed so the reader stays aligned for the next tag, but
                    // their values are not stored, so re-encoding this object drops them.
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }
            
            
            /// <summary>
            /// Opens the serializer on the caller's stream, writes each present field under its tag
            /// in ascending order, and returns the int from close. Example: with only frd_id = 5
            /// and status = 0 set, tags 0 and 4 are written and the other five are skipped, so a
            /// receiver decoding it sees HasStatus true with status 0, but HasNum false with num
            /// also 0.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                    this.serialize.write_integer(this.frd_id,0);
                }
                if (this.has_field.has_field(1)) {
                    this.serialize.write_integer(this.clo_id,1);
                }
                if (this.has_field.has_field(2)) {
                    this.serialize.write_integer(this.fragment_id,2);
                }
                if (this.has_field.has_field(3)) {
                    this.serialize.write_integer(this.num,3);
                }
                if (this.has_field.has_field(4)) {
                    this.serialize.write_integer(this.status,4);
                }
                if (this.has_field.has_field(5)) {
                    this.serialize.write_integer(this.un_fragment_id,5);
                }
                if (this.has_field.has_field(6)) {
                    this.serialize.write_integer(this.un_num,6);
                }
                return this.serialize.close();
            }

        }

        /// <summary>
        /// Reply message with tags error_code 0, frd_id 1, clo_id 2, num 3, status 4, remain_num 5;
        /// frd_id and clo_id sit one tag higher than in request, and request tags 2, 5 and 6 have
        /// no counterpart here.
        /// </summary>
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// Matches the presence indices 0 to 5 used by this type's setters.
            /// </summary>
            static int max_field_count = 6;
            public response() : base(max_field_count) {
            }

           
            public response(byte[] buffer) : base(max_field_count, buffer) {
                this.decode();
            }

            private long _error_code;
            public long error_code {
                get {
                    return this._error_code;
                }
                set {
                    // error_code takes tag 0, ahead of the payload; HasError_code separates a
                    // sender that wrote 0 from one that left the field out.
                    this.has_field.set_field(0,true);
                    this._error_code = value;
                }
            }
            public bool HasError_code {
                get {
                    return this.has_field.has_field(0);
                }
            }

            private long _frd_id;
            public long frd_id {
                get {
                    return this._frd_id;
                }
                set {
                    this.has_field.set_field(1,true);
                    this._frd_id = value;
                }
            }
            public bool HasFrd_id {
                get {
                    return this.has_field.has_field(1);
                }
            }

            private long _clo_id;
            public long clo_id {
                get {
                    return this._clo_id;
                }
                set {
                    this.has_field.set_field(2,true);
                    this._clo_id = value;
                }
            }
            public bool HasClo_id {
                get {
                    return this.has_field.has_field(2);
                }
            }

            private long _num;
            public long num {
                get {
                    return this._num;
                }
                set {
                    this.has_field.set_field(3,true);
                    this._num = value;
                }
            }
            public bool HasNum {
                get {
                    return this.has_field.has_field(3);
                }
            }

            private long _status;
            public long status {
                get {
                    return this._status;
                }
                set {
                    this.has_field.set_field(4,true);
                    this._status = value;
                }
            }
            public bool HasStatus {
                get {
                    return this.has_field.has_field(4);
                }
            }

            private long _remain_num;
            public long remain_num {
                get {
                    return this._remain_num;
                }
                set {
                    this.has_field.set_field(5,true);
                    this._remain_num = value;
                }
            }
            public bool HasRemain_num {
                get {
                    return this.has_field.has_field(5);
                }
            }

            
            /// <summary>
            /// Same loop as the request's decode, but with tags 0 to 5; a tag of 6 or above is
            /// skipped through read_unknow_data rather than mapped.
            /// </summary>
            protected override void decode() {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag())) {
                    switch (tag) {
                        case 0 :
                            this.error_code = this.deserialize.read_integer();
                            break;
                        case 1 :
                            this.frd_id = this.deserialize.read_integer();
                            break;
                        case 2 :
                            this.clo_id = this.deserialize.read_integer();
                            break;
                        case 3 :
                            this.num = this.deserialize.read_integer();
                            break;
                        case 4 :
                            this.status = this.deserialize.read_integer();
                            break;
                        case 5 :
                            this.remain_num = this.deserialize.read_integer();
                            break;
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }
            
            
            /// <summary>
            /// Writes present fields in tag order 0 to 5; a response with nothing set writes no
            /// field entries, only what open and close themselves produce.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                    this.serialize.write_integer(this.error_code,0);
                }
                if (this.has_field.has_field(1)) {
                    this.serialize.write_integer(this.frd_id,1);
                }
                if (this.has_field.has_field(2)) {
                    this.serialize.write_integer(this.clo_id,2);
                }
                if (this.has_field.has_field(3)) {
                    this.serialize.write_integer(this.num,3);
                }
                if (this.has_field.has_field(4)) {
                    this.serialize.write_integer(this.status,4);
                }
                if (this.has_field.has_field(5)) {
                    this.serialize.write_integer(this.remain_num,5);
                }
                return this.serialize.close();
            }

        }
	}
}
