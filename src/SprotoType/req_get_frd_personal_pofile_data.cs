/*
 * Defines the message pair for a profile lookup: the request carries frd_id at tag 0, and the
 * response returns error_code plus five integer profile fields at tags 1 to 5. Every setter sets
 * its presence bit even for 0, encode writes only fields with the bit set, and decode assigns
 * through the setters, so after a round trip the Has properties show exactly which fields the
 * sender filled in.
 */
using Sproto;

namespace SprotoType
{
	public class req_get_frd_personal_pofile_data
	{
		public req_get_frd_personal_pofile_data ()
		{
		}

        /// <summary>
        /// Single-field request keyed by frd_id at tag 0.
        /// </summary>
        public class request : SprotoTypeBase
        {
            static int max_field_count = 1;
            public request() : base(max_field_count) {
            }

           
            /// <summary>
            /// Decodes at construction; without tag 0 in the buffer, frd_id reads 0 and HasFrd_id
            /// is false.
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
                    this.has_field.set_field(0,true);
                    this._frd_id = value;
                }
            }
            public bool HasFrd_id {
                get {
                    return this.has_field.has_field(0);
                }
            }

            
            protected override void decode() {
                int tag = -1;
                // Only tag 0 is kept; other tags are skipped so the reader stays aligned.
                while (-1 != (tag = this.deserialize.read_tag())) {
                    switch (tag) {
                        case 0 :
                            this.frd_id = this.deserialize.read_integer();
                            break;
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }
            
            
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                    this.serialize.write_integer(this.frd_id,0);
                }
                return this.serialize.close();
            }

        }

        /// <summary>
        /// Reply whose tags run error_code 0, career 1, birthday 2, hw 3, measurements 4, hobby 5;
        /// all are stored as long, so any richer meaning is up to the code that reads them.
        /// </summary>
        public class response : SprotoTypeBase
        {
            /// <summary>
            /// Matches presence indices 0 to 5 set by this type's setters.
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
                    this.has_field.set_field(0,true);
                    this._error_code = value;
                }
            }
            public bool HasError_code {
                get {
                    return this.has_field.has_field(0);
                }
            }

            /// <summary>
            /// Like every field here, the presence index (1) equals the tag used in encode and
            /// decode; changing one without the others breaks the round trip.
            /// </summary>
            private long _career;
            public long career {
                get {
                    return this._career;
                }
                set {
                    this.has_field.set_field(1,true);
                    this._career = value;
                }
            }
            public bool HasCareer {
                get {
                    return this.has_field.has_field(1);
                }
            }

            /// <summary>
            /// birthday is carried as a plain integer with no conversion in this type; whatever the
            /// sender stored comes back unchanged.
            /// </summary>
            private long _birthday;
            public long birthday {
                get {
                    return this._birthday;
                }
                set {
                    this.has_field.set_field(2,true);
                    this._birthday = value;
                }
            }
            public bool HasBirthday {
                get {
                    return this.has_field.has_field(2);
                }
            }

            private long _hw;
            public long hw {
                get {
                    return this._hw;
                }
                set {
                    this.has_field.set_field(3,true);
                    this._hw = value;
                }
            }
            public bool HasHw {
                get {
                    return this.has_field.has_field(3);
                }
            }

            private long _measurements;
            public long measurements {
                get {
                    return this._measurements;
                }
                set {
                    this.has_field.set_field(4,true);
                    this._measurements = value;
                }
            }
            public bool HasMeasurements {
                get {
                    return this.has_field.has_field(4);
                }
            }

            private long _hobby;
            public long hobby {
                get {
                    return this._hobby;
                }
                set {
                    this.has_field.set_field(5,true);
                    this._hobby = value;
                }
            }
            public bool HasHobby {
                get {
                    return this.has_field.has_field(5);
                }
            }

            
            /// <summary>
            /// Maps tags 0 to 5 to their setters in any order, skips anything else, and stops when
            /// read_tag returns -1.
            /// </summary>
            protected override void decode() {
                int tag = -1;
                while (-1 != (tag = this.deserialize.read_tag())) {
                    switch (tag) {
                        case 0 :
                            this.error_code = this.deserialize.read_integer();
                            break;
                        case 1 :
                            this.career = this.deserialize.read_integer();
                            break;
                        case 2 :
                            this.birthday = this.deserialize.read_integer();
                            break;
                        case 3 :
                            this.hw = this.deserialize.read_integer();
                            break;
                        case 4 :
                            this.measurements = this.deserialize.read_integer();
                            break;
                        case 5 :
                            this.hobby = this.deserialize.read_integer();
                            break;
                    // Tags of 6 or above are consumed and dropped, so they are lost if this object
                    // is encoded again.
                    default :
                        deserialize.read_unknow_data();
                        break;
                    }
                }
            }
            
            
            /// <summary>
            /// Walks tags 0 to 5 in order and writes each field whose bit is set. Example: with
            /// error_code = 0 and hobby = 4 set, only tags 0 and 5 are written, and a decoder sees
            /// the four middle fields unset and reading 0.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                this.serialize.open(stream);
                if (this.has_field.has_field(0)) {
                    this.serialize.write_integer(this.error_code,0);
                }
                if (this.has_field.has_field(1)) {
                    this.serialize.write_integer(this.career,1);
                }
                if (this.has_field.has_field(2)) {
                    this.serialize.write_integer(this.birthday,2);
                }
                if (this.has_field.has_field(3)) {
                    this.serialize.write_integer(this.hw,3);
                }
                if (this.has_field.has_field(4)) {
                    this.serialize.write_integer(this.measurements,4);
                }
                if (this.has_field.has_field(5)) {
                    this.serialize.write_integer(this.hobby,5);
                }
                return this.serialize.close();
            }

        }
	}
}
