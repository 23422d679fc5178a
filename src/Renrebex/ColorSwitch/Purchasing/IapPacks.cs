using Renrebex.Purchase;

namespace Renrebex.ColorSwitch.Purchasing {
    /// <summary>
    /// The products of the game. Prices and contents come from the pack data.
    /// </summary>
    public static class IapPacks {
        public static readonly IapPack SmallRainbowBoosters = new IapPack("boosters.rainbow.small");
        public static readonly IapPack BigRainbowBoosters = new IapPack("boosters.rainbow.big");
        public static readonly IapPack SmallTwoDirectionalBoosters = new IapPack("boosters.line.small");
        public static readonly IapPack BigTwoDirectionalBoosters = new IapPack("boosters.line.big");
        public static readonly IapPack SmallCrossRemoverBoosters = new IapPack("boosters.cross.small");
        public static readonly IapPack BigCrossRemoverBoosters = new IapPack("boosters.cross.big");
        public static readonly IapPack SmallBlockRemoverPowerUps = new IapPack("powerups.block.small");
        public static readonly IapPack BigBlockRemoverPowerUps = new IapPack("powerups.block.big");
        public static readonly IapPack SmallColorRemoverPowerUps = new IapPack("powerups.color.small");
        public static readonly IapPack BigColorRemoverPowerUps = new IapPack("powerups.color.big");
        public static readonly IapPack SaveMeMoves = new IapPack("saveme.moves");
        public static readonly IapPack RefillLives = new IapPack("lives.refill");
    }
}
