public static class MathUtils
{
    public static int ToInt(float value)
    {
        return (int)value;
    }
}
