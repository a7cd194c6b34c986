// Stand-in for the CustomLitJson library: only its namespace is named (in using lines).
namespace CustomLitJson
{
}
