namespace LEDCommon
{
}
