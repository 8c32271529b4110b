using RestSharp;

namespace DispatchCore {
}
