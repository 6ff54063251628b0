/*
 * Seven steps, each a single bit from 1 to 64, so FirstStep|ThirdStep is 5; without [Flags], such
 * combinations print as numbers.
 */
namespace magazyn.HintTextBoxNS.Model.DAO
{
    public enum LORMENEXSearchAlgorithmSteps 
    { 
        FirstStep = 1 << 0,     // 0001
        SecondStep = 1 << 1,     
        ThirdStep = 1 << 2,     
        FourthStep = 1 << 3,    
        
        FifthStep = 1 << 4,     
        SixthStep = 1 << 5,     
        SeventhStep = 1 << 6     
    }
}
