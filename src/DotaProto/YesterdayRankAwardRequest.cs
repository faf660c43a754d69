/*
 * Defines a protobuf-net message carrying a ladder type plus the reward outcome, rank, jewel and
 * coin amounts; unknown fields are kept through the IExtensible extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;


namespace DotaProto
{
    [Serializable, ProtoContract(Name = @"YesterdayRankAwardRequest")]
    public partial class YesterdayRankAwardRequest : IExtensible
    {
        public YesterdayRankAwardRequest() {}
        
        /// <summary>
        /// Field 1 is marked required, so it is written on serialization even when it holds the
        /// enum's default value.
        /// </summary>
        private LadderType _ladderType;
        [ProtoMember(1, IsRequired = true, Name = @"ladderType", DataFormat = DataFormat.TwosComplement)]
        public LadderType ladderType
        {
            get { return _ladderType; }
            set { _ladderType = value; }
        }
        /// <summary>
        /// A message that lacks field 2 reads back as Failed, and the DefaultValue attribute lets
        /// protobuf-net skip writing the field when it equals Failed.
        /// </summary>
        private Respond_S2C _RewardResult = Respond_S2C.Failed;
        [ProtoMember(2, IsRequired = false, Name = @"RewardResult", DataFormat = DataFormat.TwosComplement), DefaultValue(Respond_S2C.Failed)]
        public Respond_S2C RewardResult
        {
            get { return _RewardResult; }
            set { _RewardResult = value; }
        }
        /// <summary>
        /// The reward counts default to zero, and zero values are left out of the wire data.
        /// </summary>
        private int _RewardRank = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"RewardRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int RewardRank
        {
            get { return _RewardRank; }
            set { _RewardRank = value; }
        }
        private int _RewardJewel = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"RewardJewel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int RewardJewel
        {
            get { return _RewardJewel; }
            set { _RewardJewel = value; }
        }
        private int _RewardCoin = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"RewardCoin", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int RewardCoin
        {
            get { return _RewardCoin; }
            set { _RewardCoin = value; }
        }
        /// <summary>
        /// This starts as null and is created on demand by Extensible.GetExtensionObject when
        /// createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
