using TurboVUi;

namespace SelvoRix
{
}
