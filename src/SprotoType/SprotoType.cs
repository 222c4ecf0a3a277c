/*
 * Defines message records that each extend SprotoTypeBase and keep one long or list per tag.
 * Writing a property stores the value and marks that tag in has_field. encode opens the serializer
 * on the caller's stream, writes only the marked tags in ascending order, and returns what close
 * reports. The byte[] constructors decode at once: read_tag is polled until it yields -1, known
 * tags go through the same setters so their presence bits get set, and every other tag is skipped.
 * handshake and heartbeat only group fieldless request and response messages.
 */
namespace SprotoType {
    using System.Collections.Generic;
    using Sproto;
    using Nino.Serialization;
    
    /// <summary>
    /// Session envelope with type at tag 0 and session at tag 1. A record with only session = 5 set
    /// encodes tag 1 alone, and decoding that yields type 0 with HasType false.
    /// </summary>
    public class package : SprotoTypeBase {

        /// <summary>
        /// Equals the number of tags used here (0 and 1) and is handed to the base to size the
        /// presence set. A new tag needs this raised together with the decode switch and encode.
        /// </summary>
        private static int max_field_count = 2;

        /// <summary>
        /// Starts with no presence bits set, so encoding it before any setter runs writes no
        /// fields.
        /// </summary>
        public package() : 
                base(max_field_count) {
        }
        
        public package(byte[] buffer) : 
                base(max_field_count, buffer) {
            // Runs after the base constructor has received the buffer, so the fields are already
            // filled when the caller gets the object.
            this.decode();
        }
        
        protected override void decode() {
            int tag = -1;
            // The assignment inside the condition fetches the next tag on each pass, and -1 ends
            // the loop. A message with no tags leaves every field unset.
            while ((-1 != (tag = this.deserialize.read_tag()))) {
                switch (tag) {
                    case 0:
                        // Assigned through the property rather than _type so the presence bit is
                        // set, which lets a decoded record re-encode the same fields it received.
                        this.type = this.deserialize.read_integer();
                        break;
                    case 1:
                        this.session = this.deserialize.read_integer();
                        break;
                    default:
                        // Consumes the value of a tag this class does not know. The skipped data
                        // is not kept, so a later encode of this record will not carry it.
                        this.deserialize.read_unknow_data();
                        break;
                }
            }
            return ;
        }
        
        public override int encode(Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            // Presence decides what is written, not the value: a type explicitly set to 0 is still
            // encoded, while one never set is left out.
            if (this.has_field.has_field(0)) {
                this.serialize.write_integer(this.type, 0);
            }
            if (this.has_field.has_field(1)) {
                this.serialize.write_integer(this.session, 1);
            }
            return this.serialize.close();
        }
        
        /// <summary>
        /// Reads as 0 when tag 0 was never set or decoded, so HasType is the only way to tell an
        /// absent type from a zero one.
        /// </summary>
        private long _type;
        
        private long _session;
        
        public long type {
            get {
                return this._type;
            }
            set {
                // The bit is marked before the value is stored, and both always happen together,
                // so every value assigned through here is encoded.
                this.has_field.set_field(0, true);
                this._type = value;
            }
        }
        
        public bool HasType {
            get {
                return this.has_field.has_field(0);
            }
        }
        
        public long session {
            get {
                return this._session;
            }
            set {
                this.has_field.set_field(1, true);
                this._session = value;
            }
        }
        
        /// <summary>
        /// Reports presence only; after decoding, it is true exactly when tag 1 appeared in the
        /// buffer.
        /// </summary>
        public bool HasSession {
            get {
                return this.has_field.has_field(1);
            }
        }
    }
    
    /// <summary>
    /// Pairs an id at tag 0 with a num at tag 1, using the same two-tag layout as package.
    /// </summary>
    public class clip_times_info : SprotoTypeBase {

        /// <summary>
        /// Two presence slots, for tags 0 and 1.
        /// </summary>
        private static int max_field_count = 2;

        public clip_times_info() : 
                base(max_field_count) {
        }
        
        public clip_times_info(byte[] buffer) : 
                base(max_field_count, buffer) {
            this.decode();
        }
        
        protected override void decode() {
            int tag = -1;
            // Tag 0 fills id and tag 1 fills num. If a tag arrives twice, the second value
            // overwrites the first through the setter, and the bit simply stays set.
            while ((-1 != (tag = this.deserialize.read_tag()))) {
                switch (tag) {
                    case 0:
                        this.id = this.deserialize.read_integer();
                        break;
                    case 1:
                        this.num = this.deserialize.read_integer();
                        break;
                    default:
                        this.deserialize.read_unknow_data();
                        break;
                }
            }
            return ;
        }
        
        public override int encode(Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)) {
                this.serialize.write_integer(this.id, 0);
            }
            // The checks run in ascending tag order, which is the order the tags are written in. A
            // record with only num set writes tag 1 alone.
            if (this.has_field.has_field(1)) {
                this.serialize.write_integer(this.num, 1);
            }
            return this.serialize.close();
        }
        
        private long _id;
        
        /// <summary>
        /// Reads 0 until num is set or decoded; check HasNum before treating 0 as a real count.
        /// </summary>
        private long _num;
        
        public long id {
            get {
                return this._id;
            }
            set {
                this.has_field.set_field(0, true);
                this._id = value;
            }
        }
        
        public bool HasId {
            get {
                return this.has_field.has_field(0);
            }
        }
        
        public long num {
            get {
                return this._num;
            }
            set {
                this.has_field.set_field(1, true);
                this._num = value;
            }
        }
        
        public bool HasNum {
            get {
                return this.has_field.has_field(1);
            }
        }
    }
    
    /// <summary>
    /// Four-tag record holding clo_id, status, num and remain_num at tags 0 to 3.
    /// </summary>
    public class clo_info : SprotoTypeBase {

        /// <summary>
        /// Four presence slots, one per tag 0 to 3. Each setter below uses its own index, and
        /// reusing an index would make two properties share one bit.
        /// </summary>
        private static int max_field_count = 4;

        public clo_info() : 
                base(max_field_count) {
        }
        
        public clo_info(byte[] buffer) : 
                base(max_field_count, buffer) {
            this.decode();
        }
        
        protected override void decode() {
            int tag = -1;
            // Each case handles one tag on its own, so the switch puts no constraint on the order
            // in which tags arrive.
            while ((-1 != (tag = this.deserialize.read_tag()))) {
                switch (tag) {
                    case 0:
                        this.clo_id = this.deserialize.read_integer();
                        break;
                    case 1:
                        this.status = this.deserialize.read_integer();
                        break;
                    case 2:
                        this.num = this.deserialize.read_integer();
                        break;
                    case 3:
                        // Tag 3 maps to remain_num. A message that lacks it leaves HasRemain_num
                        // false and remain_num at 0.
                        this.remain_num = this.deserialize.read_integer();
                        break;
                    default:
                        this.deserialize.read_unknow_data();
                        break;
                }
            }
            return ;
        }
        
        public override int encode(Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)) {
                this.serialize.write_integer(this.clo_id, 0);
            }
            if (this.has_field.has_field(1)) {
                this.serialize.write_integer(this.status, 1);
            }
            if (this.has_field.has_field(2)) {
                this.serialize.write_integer(this.num, 2);
            }
            // With only status 2 and remain_num 7 set, the checks pass for tags 1 and 3 alone, and
            // those are written in that order.
            if (this.has_field.has_field(3)) {
                this.serialize.write_integer(this.remain_num, 3);
            }
            return this.serialize.close();
        }
        
        private long _clo_id;
        
        private long _status;
        
        private long _num;

        private long _remain_num;

        public long clo_id {
            get {
                return this._clo_id;
            }
            set {
                this.has_field.set_field(0, true);
                this._clo_id = value;
            }
        }
        
        public bool HasClo_id {
            get {
                return this.has_field.has_field(0);
            }
        }
        
        public long status {
            get {
                return this._status;
            }
            set {
                this.has_field.set_field(1, true);
                this._status = value;
            }
        }
        
        public bool HasStatus {
            get {
                return this.has_field.has_field(1);
            }
        }
        
        public long num {
            get {
                return this._num;
            }
            set {
                this.has_field.set_field(2, true);
                this._num = value;
            }
        }
        
        public bool HasNum {
            get {
                return this.has_field.has_field(2);
            }
        }

        public long remain_num {
            get {
                return this._remain_num;
            }
            set {
                // Index 3 must match the one HasRemain_num reads and the one encode checks; the
                // three must change together.
                this.has_field.set_field(3, true);
                this._remain_num = value;
            }
        }
        
        public bool HasRemain_num {
            get {
                return this.has_field.has_field(3);
            }
        }
    }
    
    /// <summary>
    /// Task record whose tag 1 holds a list of nested task_cond_info records, placed between the
    /// integer task_id and status.
    /// </summary>
    public class common_task_info : SprotoTypeBase {

        /// <summary>
        /// Three presence slots, for tags 0 to 2.
        /// </summary>
        private static int max_field_count = 3;

        public common_task_info() : 
                base(max_field_count) {
        }
        
        public common_task_info(byte[] buffer) : 
                base(max_field_count, buffer) {
            this.decode();
        }
        
        protected override void decode() {
            int tag = -1;
            while ((-1 != (tag = this.deserialize.read_tag()))) {
                switch (tag) {
                    case 0:
                        this.task_id = this.deserialize.read_integer();
                        break;
                    case 1:
                        // The nested records are read as a list in one call. The list then passes
                        // through the cond_info setter, which marks tag 1 present.
                        this.cond_info = this.deserialize.read_obj_list<task_cond_info>();
                        break;
                    case 2:
                        this.status = this.deserialize.read_integer();
                        break;
                    default:
                        this.deserialize.read_unknow_data();
                        break;
                }
            }
            return ;
        }
        
        public override int encode(Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)) {
                this.serialize.write_integer(this.task_id, 0);
            }
            if (this.has_field.has_field(1)) {
                // The whole list goes out under tag 1 in a single write_obj call rather than one
                // write per element.
                this.serialize.write_obj<task_cond_info>(this.cond_info, 1);
            }
            if (this.has_field.has_field(2)) {
                this.serialize.write_integer(this.status, 2);
            }
            return this.serialize.close();
        }
        
        private long _task_id;
        
        /// <summary>
        /// Starts as null and stays null until it is assigned or decoded.
        /// </summary>
        private System.Collections.Generic.List<task_cond_info> _cond_info;
        
        private long _status;
        
        public long task_id {
            get {
                return this._task_id;
            }
            set {
                this.has_field.set_field(0, true);
                this._task_id = value;
            }
        }
        
        public bool HasTask_id {
            get {
                return this.has_field.has_field(0);
            }
        }
        
        public System.Collections.Generic.List<task_cond_info> cond_info {
            get {
                return this._cond_info;
            }
            // Stores the caller's list reference rather than a copy, so items added to that list
            // after assignment are included in the next encode. Assigning null still marks tag 1
            // present.
            set {
                this.has_field.set_field(1, true);
                this._cond_info = value;
            }
        }
        
        public bool HasCond_info {
            get {
                return this.has_field.has_field(1);
            }
        }
        
        public long status {
            get {
                return this._status;
            }
            set {
                this.has_field.set_field(2, true);
                this._status = value;
            }
        }
        
        public bool HasStatus {
            get {
                return this.has_field.has_field(2);
            }
        }
    }
    
    /// <summary>
    /// Friend summary holding id, end_chat_id and has_red at tags 0 to 2, all carried as long.
    /// </summary>
    public class frd_brief_info : SprotoTypeBase {

        private static int max_field_count = 3;

        public frd_brief_info() : 
                base(max_field_count) {
        }
        
        public frd_brief_info(byte[] buffer) : 
                base(max_field_count, buffer) {
            this.decode();
        }
        
        protected override void decode() {
            int tag = -1;
            while ((-1 != (tag = this.deserialize.read_tag()))) {
                switch (tag) {
                    case 0:
                        this.id = this.deserialize.read_integer();
                        break;
                    case 1:
                        this.end_chat_id = this.deserialize.read_integer();
                        break;
                    case 2:
                        // has_red is read as an integer like the other tags, so any long value is
                        // accepted; no bool conversion happens here.
                        this.has_red = this.deserialize.read_integer();
                        break;
                    default:
                        this.deserialize.read_unknow_data();
                        break;
                }
            }
            return ;
        }
        
        public override int encode(Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)) {
                this.serialize.write_integer(this.id, 0);
            }
            if (this.has_field.has_field(1)) {
                this.serialize.write_integer(this.end_chat_id, 1);
            }
            if (this.has_field.has_field(2)) {
                // Written only when set, so a has_red deliberately set to 0 still goes out under
                // tag 2.
                this.serialize.write_integer(this.has_red, 2);
            }
            return this.serialize.close();
        }
        
        private long _id;
        
        private long _end_chat_id;
        
        /// <summary>
        /// Held as long to match the integer reader and writer used for it, not as bool.
        /// </summary>
        private long _has_red;
        
        public long id {
            get {
                return this._id;
            }
            set {
                this.has_field.set_field(0, true);
                this._id = value;
            }
        }
        
        public bool HasId {
            get {
                return this.has_field.has_field(0);
            }
        }
        
        public long end_chat_id {
            get {
                return this._end_chat_id;
            }
            set {
                this.has_field.set_field(1, true);
                this._end_chat_id = value;
            }
        }
        
        public bool HasEnd_chat_id {
            get {
                return this.has_field.has_field(1);
            }
        }
        
        public long has_red {
            get {
                return this._has_red;
            }
            set {
                this.has_field.set_field(2, true);
                this._has_red = value;
            }
        }
        
        public bool HasHas_red {
            get {
                return this.has_field.has_field(2);
            }
        }
    }
    
    /// <summary>
    /// Record holding id, num and begin_time at tags 0 to 2.
    /// </summary>
    public class frd_cap_info : SprotoTypeBase {

        private static int max_field_count = 3;

        public frd_cap_info() : 
                base(max_field_count) {
        }
        
        public frd_cap_info(byte[] buffer) : 
                base(max_field_count, buffer) {
            this.decode();
        }
        
        protected override void decode() {
            int tag = -1;
            while ((-1 != (tag = this.deserialize.read_tag()))) {
                switch (tag) {
                    case 0:
                        this.id = this.deserialize.read_integer();
                        break;
                    case 1:
                        this.num = this.deserialize.read_integer();
                        break;
                    case 2:
                        // begin_time is taken as a raw integer; this class applies no unit or time
                        // conversion.
                        this.begin_time = this.deserialize.read_integer();
                        break;
                    default:
                        this.deserialize.read_unknow_data();
                        break;
                }
            }
            return ;
        }
        
        public override int encode(Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)) {
                this.serialize.write_integer(this.id, 0);
            }
            if (this.has_field.has_field(1)) {
                this.serialize.write_integer(this.num, 1);
            }
            if (this.has_field.has_field(2)) {
                // Tag 2 is the last one checked. Leaving begin_time unset produces a message
                // carrying tags 0 and 1 only.
                this.serialize.write_integer(this.begin_time, 2);
            }
            return this.serialize.close();
        }
        
        private long _id;
        
        private long _num;
        
        private long _begin_time;
        
        public long id {
            get {
                return this._id;
            }
            set {
                this.has_field.set_field(0, true);
                this._id = value;
            }
        }
        
        public bool HasId {
            get {
                return this.has_field.has_field(0);
            }
        }
        
        public long num {
            get {
                return this._num;
            }
            set {
                this.has_field.set_field(1, true);
                this._num = value;
            }
        }
        
        public bool HasNum {
            get {
                return this.has_field.has_field(1);
            }
        }
        
        public long begin_time {
            get {
                return this._begin_time;
            }
            set {
                this.has_field.set_field(2, true);
                this._begin_time = value;
            }
        }
        
        public bool HasBegin_time {
            get {
                return this.has_field.has_field(2);
            }
        }
    }
    
    /// <summary>
    /// Friend record with five integer tags: id, lvl, exp, create_time and gift_times.
    /// </summary>
    public class frd_info : SprotoTypeBase {

        /// <summary>
        /// Five presence slots, covering tags 0 to 4; gift_times at index 4 is the highest.
        /// </summary>
        private static int max_field_count = 5;

        public frd_info() : 
                base(max_field_count) {
        }
        
        public frd_info(byte[] buffer) : 
                base(max_field_count, buffer) {
            this.decode();
        }
        
        protected override void decode() {
            int tag = -1;
            while ((-1 != (tag = this.deserialize.read_tag()))) {
                switch (tag) {
                    case 0:
                        this.id = this.deserialize.read_integer();
                        break;
                    case 1:
                        this.lvl = this.deserialize.read_integer();
                        break;
                    case 2:
                        this.exp = this.deserialize.read_integer();
                        break;
                    case 3:
                        // Like every other case, this goes through the setter, so a buffer that
                        // lacked tag 3 leaves HasCreate_time false and the record re-encodes
                        // without it.
                        this.create_time = this.deserialize.read_integer();
                        break;
                    case 4:
                        this.gift_times = this.deserialize.read_integer();
                        break;
                    default:
                        this.deserialize.read_unknow_data();
                        break;
                }
            }
            return ;
        }
        
        public override int encode(Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)) {
                this.serialize.write_integer(this.id, 0);
            }
            if (this.has_field.has_field(1)) {
                this.serialize.write_integer(this.lvl, 1);
            }
            if (this.has_field.has_field(2)) {
                this.serialize.write_integer(this.exp, 2);
            }
            if (this.has_field.has_field(3)) {
                this.serialize.write_integer(this.create_time, 3);
            }
            // Example: with id 3 and gift_times 2 set, only tags 0 and 4 are written; tags 1 to 3
            // are skipped because their bits are clear.
            if (this.has_field.has_field(4)) {
                this.serialize.write_integer(this.gift_times, 4);
            }
            return this.serialize.close();
        }
        
        private long _id;

        private long _lvl;
        
        private long _exp;

        private long _create_time;

        private long _gift_times;

        public long id {
            get {
                return this._id;
            }
            set {
                this.has_field.set_field(0, true);
                this._id = value;
            }
        }
        
        public bool HasId {
            get {
                return this.has_field.has_field(0);
            }
        }
        
        public long lvl {
            get {
                return this._lvl;
            }
            set {
                this.has_field.set_field(1, true);
                this._lvl = value;
            }
        }
        
        public bool HasLvl {
            get {
                return this.has_field.has_field(1);
            }
        }
        
        public long exp {
            get {
                return this._exp;
            }
            set {
                this.has_field.set_field(2, true);
                this._exp = value;
            }
        }
        
        public bool HasExp {
            get {
                return this.has_field.has_field(2);
            }
        }

        public long create_time {
            get {
                return this._create_time;
            }
            set {
                this.has_field.set_field(3, true);
                this._create_time = value;
            }
        }

        public bool HasCreate_time {
            get {
                return this.has_field.has_field(3);
            }
        }
        
        public long gift_times {
            get {
                return this._gift_times;
            }
            set {
                // Index 4 is also used by HasGift_times and encode. The three must stay equal, or
                // the getter would report another field's presence.
                this.has_field.set_field(4, true);
                this._gift_times = value;
            }
        }
        
        public bool HasGift_times {
            get {
                return this.has_field.has_field(4);
            }
        }
    }
    
    /// <summary>
    /// Record keyed by frd_id, with exp at tag 1 and three rank values at tags 2, 3 and 4.
    /// </summary>
    public class girl_frd_data : SprotoTypeBase {

        /// <summary>
        /// Five presence slots, one for each of tags 0 to 4.
        /// </summary>
        private static int max_field_count = 5;

        public girl_frd_data() : 
                base(max_field_count) {
        }
        
        public girl_frd_data(byte[] buffer) : 
                base(max_field_count, buffer) {
            this.decode();
        }
        
        protected override void decode() {
            int tag = -1;
            while ((-1 != (tag = this.deserialize.read_tag()))) {
                switch (tag) {
                    case 0:
                        this.frd_id = this.deserialize.read_integer();
                        break;
                    case 1:
                        this.exp = this.deserialize.read_integer();
                        break;
                    case 2:
                        // The three rank tags are independent: a message may carry rank_first and
                        // rank_third without rank_second, and each keeps its own presence bit.
                        this.rank_first = this.deserialize.read_integer();
                        break;
                    case 3:
                        this.rank_second = this.deserialize.read_integer();
                        break;
                    case 4:
                        this.rank_third = this.deserialize.read_integer();
                        break;
                    default:
                        this.deserialize.read_unknow_data();
                        break;
                }
            }
            return ;
        }
        
        public override int encode(Sproto.SprotoStream stream) {
            this.serialize.open(stream);
            if (this.has_field.has_field(0)) {
                this.serialize.write_integer(this.frd_id, 0);
            }
            if (this.has_field.has_field(1)) {
                this.serialize.write_integer(this.exp, 1);
            }
            if (this.has_field.has_field(2)) {
                this.serialize.write_integer(this.rank_first, 2);
            }
            if (this.has_field.has_field(3)) {
                this.serialize.write_integer(this.rank_second, 3);
            }
            // Example: with frd_id 9 and rank_third 1 set, the checks pass for tags 0 and 4 only,
            // so those two are written.
            if (this.has_field.has_field(4)) {
                this.serialize.write_integer(this.rank_third, 4);
            }
            return this.serialize.close();
        }
        
        private long _frd_id;
        
        private long _exp;

        private long _rank_first;

        private long _rank_second;

        private long _rank_third;

        public long frd_id {
            get {
                return this._frd_id;
            }
            set {
                this.has_field.set_field(0, true);
                this._frd_id = value;
            }
        }
        
        public bool HasFrd_id {
            get {
                return this.has_field.has_field(0);
            }
        }
        
        public long exp {
            get {
                return this._exp;
            }
            set {
                this.has_field.set_field(1, true);
                this._exp = value;
            }
        }
        
        public bool HasExp {
            get {
                return this.has_field.has_field(1);
            }
        }

        public long rank_first {
            get {
                return this._rank_first;
            }
            set {
                this.has_field.set_field(2, true);
                this._rank_first = value;
            }
        }

        public bool HasRank_first {
            get {
                return this.has_field.has_field(2);
            }
        }

        public long rank_second {
            get {
                return this._rank_second;
            }
            set {
                this.has_field.set_field(3, true);
                this._rank_second = value;
            }
        }

        public bool HasRank_second {
            get {
                return this.has_field.has_field(3);
            }
        }

        public long rank_third {
            get {
                return this._rank_third;
            }
            set {
                this.has_field.set_field(4, true);
                this._rank_third = value;
            }
        }

        public bool HasRank_third {
            get {
                return this.has_field.has_field(4);
            }
        }
    }
    
    /// <summary>
    /// Holds only the nested request type. The outer class does not extend SprotoTypeBase, so it
    /// cannot be encoded itself.
    /// </summary>
    public class handshake {

        public  handshake(){
        }

        public class request : SprotoTypeBase {

            /// <summary>
            /// Never assigned, so it keeps the int default of zero and gives the base an empty
            /// presence set.
            /// </summary>
            private static int max_field_count;

            public request() : 
                    base(max_field_count) {
            }
            
            public request(byte[] buffer) : 
                    base(max_field_count, buffer) {
                this.decode();
            }
            
            /// <summary>
            /// No tags are expected, so any tag that does arrive is skipped and discarded.
            /// </summary>
            protected override void decode() {
                int tag = -1;
                while ((-1 != (tag = this.deserialize.read_tag()))) {
                    this.deserialize.read_unknow_data();
                }
                return ;
            }
            
            /// <summary>
            /// Opens and immediately closes the serializer, which produces a message with no
            /// fields.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream) {
                this.serialize.open(stream);
                return this.serialize.close();
            }
        }
    }
    
    /// <summary>
    /// Groups a request and a response, both without fields; handshake, by contrast, has only a
    /// request.
    /// </summary>
    public class heartbeat {

        public  heartbeat(){
        }

        public class request : SprotoTypeBase {

            /// <summary>
            /// Zero by the int default, since this message defines no field.
            /// </summary>
            private static int max_field_count;

            public request() : 
                    base(max_field_count) {
            }
            
            public request(byte[] buffer) : 
                    base(max_field_count, buffer) {
                this.decode();
            }
            
            protected override void decode() {
                int tag = -1;
                // The loop exists only to drain whatever tags are present; nothing is stored.
                while ((-1 != (tag = this.deserialize.read_tag()))) {
                    this.deserialize.read_unknow_data();
                }
                return ;
            }
            
            public override int encode(Sproto.SprotoStream stream) {
                this.serialize.open(stream);
                return this.serialize.close();
            }
        }
        
        /// <summary>
        /// Has the same fieldless decode and encode as heartbeat.request but is a distinct type.
        /// </summary>
        public class response : SprotoTypeBase {

            /// <summary>
            /// Left at zero, like the request's count.
            /// </summary>
            private static int max_field_count;

            public response() : 
                    base(max_field_count) {
            }
            
            public response(byte[] buffer) : 
                    base(max_field_count, buffer) {
                this.decode();
            }
            
            protected override void decode() {
                int tag = -1;
                // Drains and discards any incoming tags, so a response always decodes to an empty
                // object.
                while ((-1 != (tag = this.deserialize.read_tag()))) {
                    this.deserialize.read_unknow_data();
                }
                return ;
            }
            
            /// <summary>
            /// Writes no fields and returns close's result unchanged.
            /// </summary>
            public override int encode(Sproto.SprotoStream stream) {
                this.serialize.open(stream);
                return this.serialize.close();
            }
        }
    }
}
