// Namespaces that scripts import and that hold nothing they use.
namespace JalriTo.Board.OpenAPIV3
{
}

namespace JalriTo.Data
{
}

namespace JalriTo.CShare
{
}

namespace YYGetWay
{
}
