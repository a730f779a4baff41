namespace ChartboostSDK
{
}
