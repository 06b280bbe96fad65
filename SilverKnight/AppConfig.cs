namespace ElvaTix.Silverlight.SilverKnight {
    /// <summary>
    /// Settings of the game and of the score service it talks to.
    /// </summary>
    public static class AppConfig {

        /// <summary>
        /// Base address of the hosting site, from the "host" init parameter; null until Startup sets it.
        /// </summary>
        public static string AppHostBase { get; set; }

        /// <summary>
        /// The score service, at the address the operations' Action names in Reference.cs.
        /// </summary>
        public static string ServiceUrl {
            get { return AppHostBase + "service/service.php"; }
        }

        // A chess board.
        public const int DefaultRowsCount = 8;
        public const int DefaultColumnsCount = 8;
    }
}
