/*
 * Declares the Xml class, which has only a public parameterless constructor and no other members.
 */
namespace IO.Data {
    public class Xml {
        public Xml() {
        }
    }
}
