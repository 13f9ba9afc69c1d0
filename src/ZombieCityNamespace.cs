namespace ZombieCityNamespace
{
}
