// Stand-in for the ProductModels library: only its namespace is named (in a using line).
namespace ProductModels
{
}
