/*
 * Offers a static backup call taking a database path, so callers need no Backup instance.
 */
namespace IO.Data {
    public class Backup {
        public Backup() {
        }
        public static bool BackupAll(string DataBasePath) {
            return true;
        }
    }
}
