/*
 * Builds a fixed board of 28 Policko objects, each given its own number, four numeric values and
 * the numbers of the fields it links to, and hands them out as an ArrayList. The fields are
 * created when a Deska is constructed. VytvorPole only gathers those same instances, so each call
 * returns a new list holding shared objects.
 */
using System.Collections;
using System.Windows.Forms;

namespace pavucina
{
    class Deska
    {
        /// <summary>
        /// tato metoda vytvori policka na plose a vrati pole, v ktorom su uloze
        /// </summary>

        public ArrayList VytvorPole()
        {
            // The list is untyped, so callers must cast each entry back to Policko. Entries are
            // added in numeric order, which puts field n at index n - 1; for example, policko28
            // sits at index 27.
            ArrayList poleObjektovTypPolicko = new ArrayList();
            poleObjektovTypPolicko.Add(policko1);
            poleObjektovTypPolicko.Add(policko2);
            poleObjektovTypPolicko.Add(policko3);
            poleObjektovTypPolicko.Add(policko4);
            poleObjektovTypPolicko.Add(policko5);
            poleObjektovTypPolicko.Add(policko6);
            poleObjektovTypPolicko.Add(policko7);
            poleObjektovTypPolicko.Add(policko8);
            poleObjektovTypPolicko.Add(policko9);
            poleObjektovTypPolicko.Add(policko10);
            poleObjektovTypPolicko.Add(policko11);
            poleObjektovTypPolicko.Add(policko12);
            poleObjektovTypPolicko.Add(policko13);
            poleObjektovTypPolicko.Add(policko14);
            poleObjektovTypPolicko.Add(policko15);
            poleObjektovTypPolicko.Add(policko16);
            poleObjektovTypPolicko.Add(policko17);
            poleObjektovTypPolicko.Add(policko18);
            poleObjektovTypPolicko.Add(policko19);
            poleObjektovTypPolicko.Add(policko20);
            poleObjektovTypPolicko.Add(policko21);
            poleObjektovTypPolicko.Add(policko22);
            poleObjektovTypPolicko.Add(policko23);
            poleObjektovTypPolicko.Add(policko24);
            poleObjektovTypPolicko.Add(policko25);
            poleObjektovTypPolicko.Add(policko26);
            poleObjektovTypPolicko.Add(policko27);
            poleObjektovTypPolicko.Add(policko28);
            // Nothing is copied here, so a change made to a Policko through one returned list is
            // seen in every list returned by the same Deska.
            return poleObjektovTypPolicko;
        }


        #region POLICKA
        /// <summary>
        /// Every link list is mirrored: field 1 lists 2, 6, 7 and 8, and each of those lists 1 in
        /// turn. Adding or removing a link therefore means editing both fields to keep that. Link
        /// numbers run from 1 to 28 and match a field's first argument.
        /// </summary>
        Policko policko1 = new Policko(1, 155, 20, 70, 70, new[] { 2, 6, 7, 8 });
        Policko policko2 = new Policko(2, 7, 214, 70, 70, new[] { 1, 3, 8, 9 });
        Policko policko3 = new Policko(3, 156, 413, 70, 70, new[] { 2, 4, 9, 16 });
        Policko policko4 = new Policko(4, 473, 412, 70, 70, new[] { 3, 5, 10 });
        Policko policko5 = new Policko(5, 618, 212, 70, 70, new[] { 4, 6, 11, 12 });
        Policko policko6 = new Policko(6, 470, 16, 70, 70,new[] { 1, 5, 12 });
        /// <summary>
        /// Fields 7 to 27 take 40, 40 as their fourth and fifth arguments, while fields 1 to 6 and
        /// 28 take 70, 70.
        /// </summary>
        Policko policko7 = new Policko(7, 210, 90, 40, 40, new[] { 1, 8, 12, 13, 18 });
        Policko policko8 = new Policko(8, 114, 228,40, 40,new[] { 1, 2, 7, 14, 15 });
        Policko policko9 = new Policko(9, 212, 370, 40, 40,new[] { 2, 3, 15, 16 });
        Policko policko10 = new Policko(10, 444, 375,40, 40, new[] { 4, 11, 16 });
        Policko policko11 = new Policko(11, 552, 228,40, 40,new[] { 5, 10, 17, 18 });
        Policko policko12 = new Policko(12, 444, 75, 40, 40,new[] { 5, 6, 7, 18 });
        Policko policko13 = new Policko(13, 246, 134, 40, 40,new[] { 7, 14, 19, 24 });
        Policko policko14 = new Policko(14, 187, 228,40,40,new[] { 8, 13, 15, 20, 21 });
        Policko policko15 = new Policko(15, 248, 327,40,40,new[] { 8, 9, 14, 21, 22 });
        Policko policko16 = new Policko(16, 418, 340, 40, 40, new[] { 3, 9, 10, 17, 22 });
        Policko policko17 = new Policko(17, 505, 228, 40, 40, new[] { 11, 16, 18, 23 });
        Policko policko18 = new Policko(18, 415, 111,40,40,new[] { 7, 11, 12, 17, 24 });
        Policko policko19 = new Policko(19, 276, 176, 40, 40, new[] { 13, 20, 27, 28 });
        Policko policko20 = new Policko(20, 248, 228, 40, 40, new[] { 14, 19, 21, 28 });
        Policko policko21 = new Policko(21, 282, 284, 40, 40, new[] { 14, 15, 20, 25, 28 });
        Policko policko22 = new Policko(22, 393, 305, 40, 40, new[] { 15, 16, 23, 25 });
        Policko policko23 = new Policko(23, 450, 228, 40, 40,new[] { 17, 22, 26, 27 });
        Policko policko24 = new Policko(24, 388, 147, 40, 40,new[] { 13, 18, 27 });
        Policko policko25 = new Policko(25, 367, 270, 40, 40,new[] { 21, 22, 26, 28 });
        Policko policko26 = new Policko(26, 400, 228, 40, 40,new[] { 23, 25, 27, 28 });
        Policko policko27 = new Policko(27, 364, 185, 40, 40,new[] { 19, 23, 24, 26, 28 });
        /// <summary>
        /// Field 28 links to six others, more than any other field, while fields 4, 6, 10 and 24
        /// link to only three.
        /// </summary>
        Policko policko28 = new Policko(28, 310, 214, 70, 70, new[] { 19, 20, 21, 25, 26, 27 });
        #endregion
    }
}
