/*
 * Sixteen named graph colours whose positions 0 to 15 act as colour numbers; Program uses their
 * count when saving colours.
 */
namespace CoefficientsCalculation
{
    enum ColorsGraph
    {
        Blue,   //0
        Red,    //1
        Green,  //2 
        SlateBlue,  //3 
        Black,  //4
        Orange, //5
        Cyan,   //6
        DimGray, //7 
        OrangeRed,  //8
        Purple, //9
        DeepPink,   //10 
        Olive,  //11 
        RosyBrown,  //12 
        SaddleBrown,    //13
        Teal,   //14
        Lime    //15
    }
}
