namespace NetMessage {
    /// <summary>
    /// Server categories, each the base of a numeric range for that server's codes; the game
    /// server's request codes start at SERVER_GAME plus 1000.
    /// </summary>
    public enum eSERVER_TYPE
    {
        SERVER_IC           = 0,    // IC
        SERVER_AUC          = 5000, // Auction
        SERVER_AUTH         = 10000,// Authentication
        SERVER_GAME         = 20000,// Game
        SERVER_CACHE        = 30000,// Cache
        SERVER_ICACHE       = 40000,// Individual cachestorage
        SERVER_LOG          = 50000,// Log
        SERVER_INTER        = 60000,// Internal between server
        /// <summary>
        /// Shares the value 0 with SERVER_IC, so the two cannot be told apart by value, and
        /// converting 0 back to this enum gives either name.
        /// </summary>
        SERVER_CLIENT_INTER = 0,    // Client package for the middle (header is missing)
        SERVER_BILLING      = 55000,// Billing Package Server
        GAME                = SERVER_GAME,
        AUTH                = SERVER_AUTH,
        CHAT                = 5000  // Chat
    }
}
