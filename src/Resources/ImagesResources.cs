namespace Common.Resources
{
    /// <summary>
    /// Names of the images shown beside the rating choices.
    /// </summary>
    public static class ImagesResources
    {
        public const string Star = "star.png";
        public const string Award = "award.png";
        public const string MedalGold = "medal_gold.png";
        public const string Like = "like.png";
        public const string Dislike = "dislike.png";
        public const string ToThrowUp = "to_throw_up.png";
    }
}
