namespace Renrebex.Common.Messaging.Database {
    /// <summary>
    /// A message kept for the player: from whom (the addressee of the exchange), what it carries, and
    /// whether it has been read.
    /// </summary>
    public class Message {
        public string Id { get; set; }

        public string Addressee { get; set; }

        public string Payload { get; set; }

        public bool Read { get; set; }
    }
}
