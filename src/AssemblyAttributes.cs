namespace PeltaLor
{
}
