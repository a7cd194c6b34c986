// Stand-in for Prime31's P31RestKit library: only its namespace is named (in using lines).
namespace P31RestKit
{
}
