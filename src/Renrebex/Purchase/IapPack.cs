namespace Renrebex.Purchase {
    /// <summary>
    /// A product the game sells, by its store id.
    /// </summary>
    public class IapPack {
        public IapPack(string id) {
            Id = id;
        }

        public string Id { get; private set; }

        public override string ToString() {
            return Id;
        }
    }
}
