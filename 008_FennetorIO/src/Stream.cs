/*
 * Abstract base over System.IO.Stream that Fennetor stream types derive from.
 */
using System.IO;

namespace Fennetor.IO {
    public abstract class Stream : System.IO.Stream {
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        protected Stream() {
        }
    }
}
