/*
 * Defines sproto message pairs: each outer class nests a request type and a response type, both
 * derived from SprotoTypeBase, and each keeps its values in private fields plus presence bits in
 * the base's has_field set. A property setter stores a value and marks its tag present; the Has
 * properties read those bits back. encode opens the base serializer on a stream, writes only the
 * present fields in ascending tag order and returns the int from close. The byte[] constructor
 * runs decode, which reads tags until read_tag gives -1, routes each known tag to its setter and
 * skips unknown ones. A private fields enum in each nested type supplies the tags, and
 * max_field_count matches its entry count.
 */
using System;
using Sproto;

namespace SprotoType 
{
    /// <summary>
    /// Carries no fields of its own and only groups the nested request and response types; callers
    /// create those two directly, and neither one needs an outer instance.
    /// </summary>
    public class req_update_frd_exp 
    {
        public req_update_frd_exp() {}
         
	    /// <summary>
	    /// Three integer fields on tags 0 to 2. A new instance has no presence bit set, so encoding
	    /// it untouched writes no fields at all.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Backing values start at 0. Only the matching has_field bit tells a 0 that was never
	        /// set apart from a 0 that was assigned and will be sent.
	        /// </summary>
	        private Int64 _frd_id;
	        private Int64 _count;
	        private Int64 _gold;
	        /// <summary>
	        /// The setter marks tag 0 and then stores the value, so assigning 0 still makes encode
	        /// send the field. Setters only ever pass true, so nothing in this type clears a bit
	        /// once it is set.
	        /// </summary>
	        public Int64 frd_id 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.frd_id, true);
	                this._frd_id = value;
	            }
	            get 
	            { 
	                return this._frd_id;
	            }
	        }
	        /// <summary>
	        /// Becomes true once frd_id is assigned, either by the caller or by decode meeting tag
	        /// 0. While it is false, frd_id reads as 0.
	        /// </summary>
	        public bool HasFrd_id 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.frd_id);
	            }
	        }
	        /// <summary>
	        /// Uses tag 1 for its presence bit. It is independent of the other two fields, so a
	        /// request may carry count alone.
	        /// </summary>
	        public Int64 count 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.count, true);
	                this._count = value;
	            }
	            get 
	            { 
	                return this._count;
	            }
	        }
	        public bool HasCount 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.count);
	            }
	        }
	        /// <summary>
	        /// Uses tag 2. Like the other setters, it sets the bit before storing, so HasGold and
	        /// gold always change together.
	        /// </summary>
	        public Int64 gold 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.gold, true);
	                this._gold = value;
	            }
	            get 
	            { 
	                return this._gold;
	            }
	        }
	        public bool HasGold 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.gold);
	            }
	        }
	        /// <summary>
	        /// Builds an empty message for outgoing data. The base receives max_field_count (3),
	        /// the number of tags the has_field calls below index.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Hands the bytes to the base first and then runs decode, so the object is fully
	        /// populated by the time the constructor returns.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Reads tags until read_tag returns -1. Each known tag passes through its public
	        /// setter, which also marks it present; if a tag arrives twice, the later value
	        /// overwrites the earlier one. Example: bytes that carry only tags 0 and 2 leave
	        /// HasFrd_id and HasGold true, HasCount false and count at 0.
	        /// </summary>
	        protected override void decode() {
	            // This starting value is never read, because the loop condition assigns tag before
	            // any use.
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.frd_id:
	                    {
	                        this.frd_id = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.count:
	                    {
	                        this.count = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.gold:
	                    {
	                        this.gold = deserialize.read_integer();
	                        break;
	                    }
	                    // Any tag outside 0 to 2 is consumed and thrown away, so bytes from a peer
	                    // with extra fields still decode. The skipped values are not kept, so a
	                    // later encode will not send them back.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes only the fields whose bits are set. Example: with frd_id = 7 and gold = 50
	        /// set and count never assigned, the message holds tags 0 and 2 and no tag 1. The int
	        /// that serialize.close returns becomes the result.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            // open must come before the writes and close after them; every write between the
	            // two belongs to this message.
	            this.serialize.open(stream);
	            
	            // The blocks follow ascending tag order. Sproto records each tag as a step from
	            // the previous one, so a new field belongs in its tag position rather than at the
	            // end.
	            if (this.has_field.has_field((int)fields.frd_id)) 
	            {	
	               this.serialize.write_integer(this.frd_id,(int)fields.frd_id);
	            }
	            if (this.has_field.has_field((int)fields.count)) 
	            {	
	               this.serialize.write_integer(this.count,(int)fields.count);
	            }
	            if (this.has_field.has_field((int)fields.gold)) 
	            {	
	               this.serialize.write_integer(this.gold,(int)fields.gold);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// These values serve both as wire tags and as has_field indexes. Renumbering one would
	        /// change how existing encoded bytes map onto fields.
	        /// </summary>
	        enum fields {
	            frd_id = 0,
	            count = 1,
	            gold = 2,
	        }
	        
	        /// <summary>
	        /// Matches the enum's entry count (tags 0, 1 and 2 give 3) and is passed to the base
	        /// constructor, so adding a tag means raising it as well.
	        /// </summary>
	        private static int max_field_count = 3;
	    }
	    
	    /// <summary>
	    /// Puts error_code on tag 0, which shifts the other fields: frd_id is tag 1 here but tag 0
	    /// in request. Each enum is private to its own type, so bytes must be decoded with the type
	    /// that encoded them.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Four Int64 slots on tags 0 to 3. The request's count field has no slot here, and exp
	        /// appears only in this type.
	        /// </summary>
	        private Int64 _error_code;
	        private Int64 _frd_id;
	        private Int64 _exp;
	        private Int64 _gold;
	        /// <summary>
	        /// Marks tag 0. A response can carry error_code without any of the other three fields,
	        /// and the Has properties show which ones arrived.
	        /// </summary>
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        /// <summary>
	        /// Lets a caller tell an error_code of 0 that was received apart from one that was
	        /// never sent, since both read as 0.
	        /// </summary>
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Tag 1 in this type, one higher than the same-named field in request.
	        /// </summary>
	        public Int64 frd_id 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.frd_id, true);
	                this._frd_id = value;
	            }
	            get 
	            { 
	                return this._frd_id;
	            }
	        }
	        public bool HasFrd_id 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.frd_id);
	            }
	        }
	        /// <summary>
	        /// Tag 2. Nothing in this type ties its value to the request's count; it is only stored
	        /// and sent.
	        /// </summary>
	        public Int64 exp 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.exp, true);
	                this._exp = value;
	            }
	            get 
	            { 
	                return this._exp;
	            }
	        }
	        public bool HasExp 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.exp);
	            }
	        }
	        /// <summary>
	        /// Tag 3, the highest in this type, which is why max_field_count is 4.
	        /// </summary>
	        public Int64 gold 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.gold, true);
	                this._gold = value;
	            }
	            get 
	            { 
	                return this._gold;
	            }
	        }
	        public bool HasGold 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.gold);
	            }
	        }
	        /// <summary>
	        /// Starts with all four bits clear, ready to be filled by setters and then encoded.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes immediately. Tags 0 to 3 are routed to error_code, frd_id, exp and gold in
	        /// that order.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Dispatches on this type's own tags, so a tag 0 fills error_code here, whereas the
	        /// request's decode would put it in frd_id.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.frd_id:
	                    {
	                        this.frd_id = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.exp:
	                    {
	                        this.exp = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.gold:
	                    {
	                        this.gold = deserialize.read_integer();
	                        break;
	                    }
	                    default:
	                    {
	                        // Tags 4 and above, or any other unknown tag, are skipped so that the
	                        // remaining known fields still decode.
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes up to four integers. Example: a response with only error_code = 3 set
	        /// produces a single tag 0 entry.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            // error_code goes first because it has the lowest tag, keeping the writes
	            // ascending.
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.frd_id)) 
	            {	
	               this.serialize.write_integer(this.frd_id,(int)fields.frd_id);
	            }
	            if (this.has_field.has_field((int)fields.exp)) 
	            {	
	               this.serialize.write_integer(this.exp,(int)fields.exp);
	            }
	            if (this.has_field.has_field((int)fields.gold)) 
	            {	
	               this.serialize.write_integer(this.gold,(int)fields.gold);
	            }
	            // Closing ends the message; the int it reports is passed straight back to the
	            // caller.
	            return this.serialize.close();
	        }
	        enum fields {
	            error_code = 0,
	            frd_id = 1,
	            exp = 2,
	            gold = 3,
	        }
	        
	        /// <summary>
	        /// Four enum entries, tags 0 to 3, give 4.
	        /// </summary>
	        private static int max_field_count = 4;
	    }
	    
    }
    
    /// <summary>
    /// Another grouping class that holds no data; its request carries two integer fields and its
    /// response carries three.
    /// </summary>
    public class req_update_frd_level 
    {
        public req_update_frd_level() {}
         
	    /// <summary>
	    /// Two fields, frd_id on tag 0 and lvl on tag 1; either one may be sent without the other.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Both values default to 0 until a setter or decode assigns them.
	        /// </summary>
	        private Int64 _frd_id;
	        private Int64 _lvl;
	        /// <summary>
	        /// The setter marks tag 0 before storing, so HasFrd_id turns true even when the value
	        /// assigned is 0.
	        /// </summary>
	        public Int64 frd_id 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.frd_id, true);
	                this._frd_id = value;
	            }
	            get 
	            { 
	                return this._frd_id;
	            }
	        }
	        public bool HasFrd_id 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.frd_id);
	            }
	        }
	        /// <summary>
	        /// Tag 1. Any Int64 is accepted; this type applies no range check on lvl.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// The base gets 2, covering tags 0 and 1.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Parses the given bytes straight away through decode; a decoded object and a
	        /// hand-built one behave the same afterwards.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Loops until read_tag gives -1. Example: bytes carrying only tag 1 with value 5 end
	        /// with lvl = 5, HasLvl true and HasFrd_id false.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.frd_id:
	                    {
	                        this.frd_id = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    // Unknown tags are read past and dropped, so fields added by a peer are
	                    // ignored here without error.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Example: frd_id = 9 and lvl = 2, both set, yield tags 0 and 1; if neither is set,
	        /// the message carries no fields.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            // Kept ahead of lvl to preserve ascending tag order.
	            if (this.has_field.has_field((int)fields.frd_id)) 
	            {	
	               this.serialize.write_integer(this.frd_id,(int)fields.frd_id);
	            }
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// The tag numbers for this request. The response below uses its own enum with
	        /// different values for the same names.
	        /// </summary>
	        enum fields {
	            frd_id = 0,
	            lvl = 1,
	        }
	        
	        /// <summary>
	        /// Two entries, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
	    /// <summary>
	    /// error_code on tag 0 pushes frd_id to 1 and lvl to 2, unlike the request, where they sit
	    /// on 0 and 1.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Three backing values, one for each tag from 0 to 2.
	        /// </summary>
	        private Int64 _error_code;
	        private Int64 _frd_id;
	        private Int64 _lvl;
	        /// <summary>
	        /// Marks tag 0. When reading a decoded response, check HasError_code before relying on
	        /// error_code.
	        /// </summary>
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Tag 1 here. Setting it does not affect lvl or error_code.
	        /// </summary>
	        public Int64 frd_id 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.frd_id, true);
	                this._frd_id = value;
	            }
	            get 
	            { 
	                return this._frd_id;
	            }
	        }
	        public bool HasFrd_id 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.frd_id);
	            }
	        }
	        /// <summary>
	        /// Tag 2. The getter returns the stored value whether or not its bit is set.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// All three presence bits start false.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes at construction, using this type's own tag numbering.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tags 0 and 2 with values 0 and 4 give error_code 0 with HasError_code true,
	        /// lvl 4, and HasFrd_id false.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.frd_id:
	                    {
	                        this.frd_id = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    // Skips tags this type does not list, keeping the read position correct
	                    // for whatever follows.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes error_code, frd_id and lvl in that order, each only if set.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            // Lowest tag first, as the ascending layout requires.
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.frd_id)) 
	            {	
	               this.serialize.write_integer(this.frd_id,(int)fields.frd_id);
	            }
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            // Ends the encoding; what close returns is the method's result.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// error_code takes tag 0 here, so each of the other fields is one higher than in the
	        /// request.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            frd_id = 1,
	            lvl = 2,
	        }
	        
	        /// <summary>
	        /// Matches the three tags.
	        /// </summary>
	        private static int max_field_count = 3;
	    }
	    
    }
    
    /// <summary>
    /// Groups a request of two integers with a response that carries an embedded online_task
    /// object.
    /// </summary>
    public class req_update_online_task 
    {
        public req_update_online_task() {}
         
	    /// <summary>
	    /// Two integer fields, task_id on tag 0 and task_status on tag 1.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Both start at 0 and are sent only after they are assigned.
	        /// </summary>
	        private Int64 _task_id;
	        private Int64 _task_status;
	        /// <summary>
	        /// Marks tag 0 and stores the value. The same setter runs when decode reads the field.
	        /// </summary>
	        public Int64 task_id 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.task_id, true);
	                this._task_id = value;
	            }
	            get 
	            { 
	                return this._task_id;
	            }
	        }
	        public bool HasTask_id 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.task_id);
	            }
	        }
	        /// <summary>
	        /// Tag 1. This type does not check the value against task_id; both are just carried.
	        /// </summary>
	        public Int64 task_status 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.task_status, true);
	                this._task_status = value;
	            }
	            get 
	            { 
	                return this._task_status;
	            }
	        }
	        public bool HasTask_status 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.task_status);
	            }
	        }
	        /// <summary>
	        /// Base sized for two tags.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes the buffer before returning.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: bytes with tag 0 = 12 and tag 1 = 1 set task_id to 12 and task_status to 1
	        /// and mark both present.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.task_id:
	                    {
	                        this.task_id = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.task_status:
	                    {
	                        this.task_status = deserialize.read_integer();
	                        break;
	                    }
	                    // A tag other than 0 or 1 is skipped and leaves both fields unchanged.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Example: with only task_id set, a single tag 0 entry is written and task_status is
	        /// left out.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.task_id)) 
	            {	
	               this.serialize.write_integer(this.task_id,(int)fields.task_id);
	            }
	            // Written after task_id so the tags stay ascending.
	            if (this.has_field.has_field((int)fields.task_status)) 
	            {	
	               this.serialize.write_integer(this.task_status,(int)fields.task_status);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Tag numbers for this request only.
	        /// </summary>
	        enum fields {
	            task_id = 0,
	            task_status = 1,
	        }
	        
	        /// <summary>
	        /// Two tags, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
	    /// <summary>
	    /// Pairs an integer error_code on tag 0 with a nested online_task object on tag 1.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        private Int64 _error_code;
	        /// <summary>
	        /// Holds a reference to an online_task and starts as the type's default until it is
	        /// assigned or decoded.
	        /// </summary>
	        private online_task _task_data;
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// The setter marks tag 1 for whatever value it is given, so once it is assigned,
	        /// encode sends the field.
	        /// </summary>
	        public online_task task_data 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.task_data, true);
	                this._task_data = value;
	            }
	            get 
	            { 
	                return this._task_data;
	            }
	        }
	        /// <summary>
	        /// True after task_data was set or decoded; until then the getter returns the field's
	        /// default.
	        /// </summary>
	        public bool HasTask_data 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.task_data);
	            }
	        }
	        /// <summary>
	        /// Starts with neither field marked.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes immediately, including the embedded object.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// The loop handles one integer tag and one object tag, reading each with its matching
	        /// deserialize call.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    // Tag 1 carries a nested message, not an integer, so it needs read_obj
	                    // instead of read_integer.
	                    case (int)fields.task_data:
	                    {
	                        // read_obj builds an online_task from the embedded bytes, and the
	                        // setter then marks tag 1.
	                        this.task_data = deserialize.read_obj<online_task>();
	                        break;
	                    }
	                    // Unknown tags are skipped, whether they hold an integer or some other
	                    // encoded value.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Example: error_code = 0 with task_data unset writes one integer on tag 0 and no
	        /// object.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            // The object is written only when its bit is set, so an unassigned task_data adds
	            // nothing to the output.
	            if (this.has_field.has_field((int)fields.task_data)) 
	            {	
	               // write_obj embeds the nested message under tag 1, after error_code, so the
	               // tags stay ascending.
	               this.serialize.write_obj(this.task_data,(int)fields.task_data);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// error_code comes before task_data here, the same as the order of the writes.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            task_data = 1,
	        }
	        
	        /// <summary>
	        /// Two tags, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
    }
    
    /// <summary>
    /// The smallest pair in this group: the request carries one integer, and the response echoes
    /// that same field name after error_code.
    /// </summary>
    public class req_update_online_time 
    {
        public req_update_online_time() {}
         
	    /// <summary>
	    /// A single field, online_time on tag 0.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Starts at 0 and is sent only once set.
	        /// </summary>
	        private Int64 _online_time;
	        /// <summary>
	        /// Marks tag 0 on every assignment, including one of 0.
	        /// </summary>
	        public Int64 online_time 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.online_time, true);
	                this._online_time = value;
	            }
	            get 
	            { 
	                return this._online_time;
	            }
	        }
	        /// <summary>
	        /// The only presence bit in this request; if it is false, encode writes an empty
	        /// message.
	        /// </summary>
	        public bool HasOnline_time 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.online_time);
	            }
	        }
	        /// <summary>
	        /// Base sized for one tag.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Runs decode on the given bytes right away.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: bytes with tag 0 = 3600 set online_time to 3600; every other tag is
	        /// skipped.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.online_time:
	                    {
	                        this.online_time = deserialize.read_integer();
	                        break;
	                    }
	                    // Any tag other than 0 is read past and ignored.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes at most one field.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            // When the bit is false, nothing is written between open and close.
	            if (this.has_field.has_field((int)fields.online_time)) 
	            {	
	               this.serialize.write_integer(this.online_time,(int)fields.online_time);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// online_time is tag 0 here and tag 1 in the response.
	        /// </summary>
	        enum fields {
	            online_time = 0,
	        }
	        
	        /// <summary>
	        /// One entry, so 1.
	        /// </summary>
	        private static int max_field_count = 1;
	    }
	    
	    /// <summary>
	    /// error_code on tag 0 moves online_time to tag 1.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Two backing values, both 0 until they are set.
	        /// </summary>
	        private Int64 _error_code;
	        private Int64 _online_time;
	        /// <summary>
	        /// Marks tag 0. A response that carries online_time without error_code is also
	        /// accepted.
	        /// </summary>
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Tag 1 here, one higher than in the request.
	        /// </summary>
	        public Int64 online_time 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.online_time, true);
	                this._online_time = value;
	            }
	            get 
	            { 
	                return this._online_time;
	            }
	        }
	        public bool HasOnline_time 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.online_time);
	            }
	        }
	        /// <summary>
	        /// Both bits start clear.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes using this type's tag numbering.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tags 0 = 0 and 1 = 120 give error_code 0 and online_time 120, with both
	        /// marked present.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.online_time:
	                    {
	                        this.online_time = deserialize.read_integer();
	                        break;
	                    }
	                    // Tags 2 and above are skipped.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes error_code and then online_time, each only if set.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            // Tag 0 goes first to keep the writes ascending.
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.online_time)) 
	            {	
	               this.serialize.write_integer(this.online_time,(int)fields.online_time);
	            }
	            // The result of close is returned to the caller as is.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Tags 0 and 1 for this response.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            online_time = 1,
	        }
	        
	        /// <summary>
	        /// Two tags, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
    }
    
    /// <summary>
    /// Groups a three-integer request with a four-integer response that adds error_code at the
    /// front.
    /// </summary>
    public class req_update_secretary_level 
    {
        public req_update_secretary_level() {}
         
	    /// <summary>
	    /// id, lvl and gold on tags 0, 1 and 2.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        /// <summary>
	        /// All three start at 0 and stay unsent until assigned.
	        /// </summary>
	        private Int64 _id;
	        private Int64 _lvl;
	        private Int64 _gold;
	        /// <summary>
	        /// Marks tag 0. The name id is unrelated to the frd_id fields in the other messages;
	        /// each type has its own tags.
	        /// </summary>
	        public Int64 id 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.id, true);
	                this._id = value;
	            }
	            get 
	            { 
	                return this._id;
	            }
	        }
	        public bool HasId 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.id);
	            }
	        }
	        /// <summary>
	        /// Tag 1. No link to id or gold is enforced here.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Tag 2, the highest in this request.
	        /// </summary>
	        public Int64 gold 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.gold, true);
	                this._gold = value;
	            }
	            get 
	            { 
	                return this._gold;
	            }
	        }
	        public bool HasGold 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.gold);
	            }
	        }
	        /// <summary>
	        /// Base sized for three tags.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes on construction.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tag 0 = 4 and tag 2 = 300 set id and gold, while lvl stays 0 with HasLvl
	        /// false.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.id:
	                    {
	                        this.id = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.gold:
	                    {
	                        this.gold = deserialize.read_integer();
	                        break;
	                    }
	                    // Other tags are consumed and dropped.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes id, lvl and gold in tag order, leaving out any that were never set.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.id)) 
	            {	
	               this.serialize.write_integer(this.id,(int)fields.id);
	            }
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            // gold is last because it has the highest tag.
	            if (this.has_field.has_field((int)fields.gold)) 
	            {	
	               this.serialize.write_integer(this.gold,(int)fields.gold);
	            }
	            // Ends the message and returns what close reports.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Tag numbering for this request; the response shifts every field by one.
	        /// </summary>
	        enum fields {
	            id = 0,
	            lvl = 1,
	            gold = 2,
	        }
	        
	        /// <summary>
	        /// Three entries, so 3.
	        /// </summary>
	        private static int max_field_count = 3;
	    }
	    
	    /// <summary>
	    /// error_code on tag 0 pushes id, lvl and gold to tags 1, 2 and 3.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Four backing values, one for each tag from 0 to 3.
	        /// </summary>
	        private Int64 _error_code;
	        private Int64 _id;
	        private Int64 _lvl;
	        private Int64 _gold;
	        /// <summary>
	        /// Marks tag 0 on assignment, whatever value is given.
	        /// </summary>
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Tag 1 here, where the request uses tag 0.
	        /// </summary>
	        public Int64 id 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.id, true);
	                this._id = value;
	            }
	            get 
	            { 
	                return this._id;
	            }
	        }
	        public bool HasId 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.id);
	            }
	        }
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        public Int64 gold 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.gold, true);
	                this._gold = value;
	            }
	            get 
	            { 
	                return this._gold;
	            }
	        }
	        public bool HasGold 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.gold);
	            }
	        }
	        /// <summary>
	        /// All four bits start false.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes at construction with this type's numbering.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tags 0 = 0, 1 = 4, 2 = 5 give error_code 0, id 4 and lvl 5; gold stays
	        /// unset.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.id:
	                    {
	                        this.id = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.gold:
	                    {
	                        this.gold = deserialize.read_integer();
	                        break;
	                    }
	                    // Unknown tags are skipped, so a message with extra fields still yields
	                    // the four known ones.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes up to four integers in ascending tag order.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            // error_code first, on tag 0.
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.id)) 
	            {	
	               this.serialize.write_integer(this.id,(int)fields.id);
	            }
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            if (this.has_field.has_field((int)fields.gold)) 
	            {	
	               this.serialize.write_integer(this.gold,(int)fields.gold);
	            }
	            // Returns close's result once all present fields are written.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Four tags, 0 to 3.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            id = 1,
	            lvl = 2,
	            gold = 3,
	        }
	        
	        /// <summary>
	        /// Four entries, so 4.
	        /// </summary>
	        private static int max_field_count = 4;
	    }
	    
    }
    
    /// <summary>
    /// Groups a four-integer request with a response that carries error_code and an embedded
    /// common_task_info object.
    /// </summary>
    public class req_update_task_data 
    {
        public req_update_task_data() {}
         
	    /// <summary>
	    /// task_id, cond, cond_num and status on tags 0 to 3; any subset may be sent.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        /// <summary>
	        /// All four start at 0 and stay unsent until assigned.
	        /// </summary>
	        private Int64 _task_id;
	        private Int64 _cond;
	        private Int64 _cond_num;
	        private Int64 _status;
	        /// <summary>
	        /// Marks tag 0 and stores the value. decode goes through this same setter.
	        /// </summary>
	        public Int64 task_id 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.task_id, true);
	                this._task_id = value;
	            }
	            get 
	            { 
	                return this._task_id;
	            }
	        }
	        public bool HasTask_id 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.task_id);
	            }
	        }
	        /// <summary>
	        /// Tag 1. Each field has its own presence bit, so cond can be sent without cond_num.
	        /// </summary>
	        public Int64 cond 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.cond, true);
	                this._cond = value;
	            }
	            get 
	            { 
	                return this._cond;
	            }
	        }
	        public bool HasCond 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.cond);
	            }
	        }
	        /// <summary>
	        /// Tag 2. No relation to cond is checked; both are stored as given.
	        /// </summary>
	        public Int64 cond_num 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.cond_num, true);
	                this._cond_num = value;
	            }
	            get 
	            { 
	                return this._cond_num;
	            }
	        }
	        public bool HasCond_num 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.cond_num);
	            }
	        }
	        /// <summary>
	        /// Tag 3, the highest in this request, which is why the count is 4.
	        /// </summary>
	        public Int64 status 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.status, true);
	                this._status = value;
	            }
	            get 
	            { 
	                return this._status;
	            }
	        }
	        public bool HasStatus 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.status);
	            }
	        }
	        /// <summary>
	        /// Base sized for four tags.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Parses the bytes before returning.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tags 0 = 8 and 3 = 2 set task_id and status, while cond and cond_num stay 0
	        /// with their Has properties false.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.task_id:
	                    {
	                        this.task_id = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.cond:
	                    {
	                        this.cond = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.cond_num:
	                    {
	                        this.cond_num = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.status:
	                    {
	                        this.status = deserialize.read_integer();
	                        break;
	                    }
	                    // Tags outside 0 to 3 are skipped.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes each set field in tag order. Example: only status set gives a single tag 3
	        /// entry.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.task_id)) 
	            {	
	               this.serialize.write_integer(this.task_id,(int)fields.task_id);
	            }
	            if (this.has_field.has_field((int)fields.cond)) 
	            {	
	               this.serialize.write_integer(this.cond,(int)fields.cond);
	            }
	            if (this.has_field.has_field((int)fields.cond_num)) 
	            {	
	               this.serialize.write_integer(this.cond_num,(int)fields.cond_num);
	            }
	            // status is written last because its tag is the highest.
	            if (this.has_field.has_field((int)fields.status)) 
	            {	
	               this.serialize.write_integer(this.status,(int)fields.status);
	            }
	            // The int from close is returned unchanged.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Tag numbering for this request.
	        /// </summary>
	        enum fields {
	            task_id = 0,
	            cond = 1,
	            cond_num = 2,
	            status = 3,
	        }
	        
	        /// <summary>
	        /// Four entries, so 4.
	        /// </summary>
	        private static int max_field_count = 4;
	    }
	    
	    /// <summary>
	    /// error_code on tag 0 and a nested common_task_info on tag 1.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        private Int64 _error_code;
	        /// <summary>
	        /// Holds a common_task_info reference that stays at its default until assigned or
	        /// decoded.
	        /// </summary>
	        private common_task_info _task_info;
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Marks tag 1 for any assigned value, so encode will then send it through write_obj.
	        /// </summary>
	        public common_task_info task_info 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.task_info, true);
	                this._task_info = value;
	            }
	            get 
	            { 
	                return this._task_info;
	            }
	        }
	        /// <summary>
	        /// False until task_info is set or decoded; until then the getter returns the field's
	        /// default.
	        /// </summary>
	        public bool HasTask_info 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.task_info);
	            }
	        }
	        /// <summary>
	        /// Starts with both bits clear.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes right away, nested object included.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// One integer tag and one object tag, each read with its matching call.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.task_info:
	                    {
	                        // read_obj builds a common_task_info from the embedded bytes, and the
	                        // setter marks tag 1.
	                        this.task_info = deserialize.read_obj<common_task_info>();
	                        break;
	                    }
	                    // Other tags are skipped without touching either field.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Example: error_code = 2 with task_info unset writes just tag 0.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.task_info)) 
	            {	
	               // Embeds task_info under tag 1 only when its bit is set.
	               this.serialize.write_obj(this.task_info,(int)fields.task_info);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Two tags, with error_code first.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            task_info = 1,
	        }
	        
	        /// <summary>
	        /// Two entries, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
    }
    
    /// <summary>
    /// Groups a request carrying lvl alone with a response that adds error_code.
    /// </summary>
    public class req_update_user_auto_earn_lvl 
    {
        public req_update_user_auto_earn_lvl() {}
         
	    /// <summary>
	    /// A single field, lvl on tag 0.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Starts at 0 and is not sent until assigned.
	        /// </summary>
	        private Int64 _lvl;
	        /// <summary>
	        /// Marks tag 0 on any assignment, including 0.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        /// <summary>
	        /// If this is false, encode writes no fields.
	        /// </summary>
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Base sized for one tag.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes immediately.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: bytes with tag 0 = 6 give lvl 6, HasLvl true.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    // Any other tag is read past and discarded.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes lvl only when it was set.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            // Returns what close reports.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// lvl is tag 0 here and tag 1 in the response.
	        /// </summary>
	        enum fields {
	            lvl = 0,
	        }
	        
	        /// <summary>
	        /// One entry, so 1.
	        /// </summary>
	        private static int max_field_count = 1;
	    }
	    
	    /// <summary>
	    /// error_code on tag 0 moves lvl to tag 1.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        /// <summary>
	        /// Two values, each 0 until set.
	        /// </summary>
	        private Int64 _error_code;
	        private Int64 _lvl;
	        /// <summary>
	        /// Marks tag 0; lvl can still arrive without error_code.
	        /// </summary>
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Tag 1 here, unlike tag 0 in the request.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Both bits start clear.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes with this type's numbering.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tags 0 = 1 and 1 = 6 give error_code 1 and lvl 6.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    // Unknown tags are skipped.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes error_code and then lvl, each only if present.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            // Returns close's result.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Tags 0 and 1 for this response.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            lvl = 1,
	        }
	        
	        /// <summary>
	        /// Two entries, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
    }
    
    /// <summary>
    /// Groups a two-integer request of lvl and gold with a response that puts error_code before
    /// them.
    /// </summary>
    public class req_update_user_earn_lvl 
    {
        public req_update_user_earn_lvl() {}
         
	    /// <summary>
	    /// lvl on tag 0 and gold on tag 1.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        private Int64 _lvl;
	        private Int64 _gold;
	        /// <summary>
	        /// Marks tag 0 before storing.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Tag 1, independent of lvl.
	        /// </summary>
	        public Int64 gold 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.gold, true);
	                this._gold = value;
	            }
	            get 
	            { 
	                return this._gold;
	            }
	        }
	        public bool HasGold 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.gold);
	            }
	        }
	        /// <summary>
	        /// Base sized for two tags.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Parses the bytes during construction.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tag 1 = 500 alone leaves gold 500 and HasLvl false.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.gold:
	                    {
	                        this.gold = deserialize.read_integer();
	                        break;
	                    }
	                    // Other tags are skipped and leave lvl and gold unchanged.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes lvl and then gold, each only if set.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            if (this.has_field.has_field((int)fields.gold)) 
	            {	
	               this.serialize.write_integer(this.gold,(int)fields.gold);
	            }
	            // Returns the int from close.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Tags for this request; the response shifts both fields by one.
	        /// </summary>
	        enum fields {
	            lvl = 0,
	            gold = 1,
	        }
	        
	        /// <summary>
	        /// Two entries, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
	    /// <summary>
	    /// error_code on tag 0, lvl on 1 and gold on 2.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        private Int64 _error_code;
	        private Int64 _lvl;
	        private Int64 _gold;
	        /// <summary>
	        /// Marks tag 0 on assignment.
	        /// </summary>
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Tag 1 here, where the request uses tag 0.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Tag 2 here, where the request uses tag 1.
	        /// </summary>
	        public Int64 gold 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.gold, true);
	                this._gold = value;
	            }
	            get 
	            { 
	                return this._gold;
	            }
	        }
	        public bool HasGold 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.gold);
	            }
	        }
	        /// <summary>
	        /// All three bits start false.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes immediately with this type's numbering.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tags 0 = 0, 1 = 3 and 2 = 900 fill all three fields and mark them present.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.gold:
	                    {
	                        this.gold = deserialize.read_integer();
	                        break;
	                    }
	                    // Unknown tags are read past and ignored.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes up to three integers in ascending tag order.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            if (this.has_field.has_field((int)fields.gold)) 
	            {	
	               this.serialize.write_integer(this.gold,(int)fields.gold);
	            }
	            // Returns what close reports.
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Three tags, 0 to 2.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            lvl = 1,
	            gold = 2,
	        }
	        
	        /// <summary>
	        /// Three entries, so 3.
	        /// </summary>
	        private static int max_field_count = 3;
	    }
	    
    }
    
    /// <summary>
    /// Groups a request carrying lvl alone with a response that adds error_code.
    /// </summary>
    public class req_update_user_income_lvl 
    {
        public req_update_user_income_lvl() {}
         
	    /// <summary>
	    /// A single field, lvl on tag 0.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        private Int64 _lvl;
	        /// <summary>
	        /// Marks tag 0 on every assignment, including 0.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Base sized for one tag.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes the bytes during construction.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tag 0 = 2 sets lvl to 2; any other tag is skipped.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    // Tags other than 0 are consumed and dropped.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes lvl only when its bit is set; otherwise the message carries no fields.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// lvl is tag 0 here and tag 1 in the response.
	        /// </summary>
	        enum fields {
	            lvl = 0,
	        }
	        
	        /// <summary>
	        /// One entry, so 1.
	        /// </summary>
	        private static int max_field_count = 1;
	    }
	    
	    /// <summary>
	    /// error_code on tag 0 moves lvl to tag 1.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        private Int64 _error_code;
	        private Int64 _lvl;
	        /// <summary>
	        /// Marks tag 0. Check HasError_code before trusting a value of 0.
	        /// </summary>
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Tag 1 in this type.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Both bits start clear.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes at construction.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tag 1 = 2 alone gives lvl 2 with HasError_code false.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    // Unknown tags are skipped.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes error_code and then lvl, only those that were set.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Tags 0 and 1 for this response.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            lvl = 1,
	        }
	        
	        /// <summary>
	        /// Two entries, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
    }
    
    /// <summary>
    /// Groups a request carrying lvl alone with a response that adds error_code, using the same
    /// layout as the two lvl-only pairs above.
    /// </summary>
    public class req_update_user_secretary_mq_lvl 
    {
        public req_update_user_secretary_mq_lvl() {}
         
	    /// <summary>
	    /// A single field, lvl on tag 0.
	    /// </summary>
	    public class request : SprotoTypeBase 
	    {
	        private Int64 _lvl;
	        /// <summary>
	        /// Marks tag 0 before storing the value.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Base sized for one tag.
	        /// </summary>
	        public request() : base(max_field_count) {}
	        /// <summary>
	        /// Parses the bytes right away.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tag 0 = 7 sets lvl to 7 and HasLvl to true.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    // Any other tag is read past and ignored.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes lvl only if set and returns close's result.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// lvl is tag 0 here and tag 1 in the response.
	        /// </summary>
	        enum fields {
	            lvl = 0,
	        }
	        
	        /// <summary>
	        /// One entry, so 1.
	        /// </summary>
	        private static int max_field_count = 1;
	    }
	    
	    /// <summary>
	    /// error_code on tag 0 moves lvl to tag 1.
	    /// </summary>
	    public class response : SprotoTypeBase 
	    {
	        private Int64 _error_code;
	        private Int64 _lvl;
	        /// <summary>
	        /// Marks tag 0 on assignment.
	        /// </summary>
	        public Int64 error_code 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.error_code, true);
	                this._error_code = value;
	            }
	            get 
	            { 
	                return this._error_code;
	            }
	        }
	        public bool HasError_code 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.error_code);
	            }
	        }
	        /// <summary>
	        /// Tag 1 in this type.
	        /// </summary>
	        public Int64 lvl 
	        {
	            set 
	            {
	                has_field.set_field((int)fields.lvl, true);
	                this._lvl = value;
	            }
	            get 
	            { 
	                return this._lvl;
	            }
	        }
	        public bool HasLvl 
	        {
	            get 
	            { 
	                return has_field.has_field((int)fields.lvl);
	            }
	        }
	        /// <summary>
	        /// Both bits start clear.
	        /// </summary>
	        public response() : base(max_field_count) {}
	        /// <summary>
	        /// Decodes during construction.
	        /// </summary>
	        public response(byte[] buffer) : base(max_field_count, buffer) 
	        {
	            decode();
	        }
	        
	        /// <summary>
	        /// Example: tags 0 = 0 and 1 = 7 give error_code 0 and lvl 7, both marked present.
	        /// </summary>
	        protected override void decode() {
	            int tag = -1;
	            while(-1 != (tag = deserialize.read_tag())) 
	            {
	                switch(tag) 
	                {
	                    case (int)fields.error_code:
	                    {
	                        this.error_code = deserialize.read_integer();
	                        break;
	                    }
	                    case (int)fields.lvl:
	                    {
	                        this.lvl = deserialize.read_integer();
	                        break;
	                    }
	                    // Tags other than 0 and 1 are skipped.
	                    default:
	                    {
	                        deserialize.read_unknow_data();
	                        break;
	                    }
	                }
	            }
	        }
	        
	        /// <summary>
	        /// Writes error_code and then lvl in tag order, skipping any that were never set.
	        /// </summary>
	        public override int encode(SprotoStream stream) 
	        {
	            this.serialize.open(stream);
	            
	            if (this.has_field.has_field((int)fields.error_code)) 
	            {	
	               this.serialize.write_integer(this.error_code,(int)fields.error_code);
	            }
	            if (this.has_field.has_field((int)fields.lvl)) 
	            {	
	               this.serialize.write_integer(this.lvl,(int)fields.lvl);
	            }
	            return this.serialize.close();
	        }
	        /// <summary>
	        /// Tags 0 and 1 for this response.
	        /// </summary>
	        enum fields {
	            error_code = 0,
	            lvl = 1,
	        }
	        
	        /// <summary>
	        /// Two entries, so 2.
	        /// </summary>
	        private static int max_field_count = 2;
	    }
	    
    }
}
