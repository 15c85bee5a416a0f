// Runs each job of the UHFDemo helpers on the command line's arguments and prints one line a job.
using System;
using UHFDemo;

// Four arguments are required, because args[2] and args[3] are parsed below.
if (args.Length < 4)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <EPC hex> <digits> <max> <width>");
    return 1;
}

byte[] epc = Util.hexStringtoBytes(args[0]);
string epcHex = Util.bytesToHexString(epc, epc.Length);
// Text with no full hex digit pair gives an empty array. The byte-array step methods throw on an
// empty array, so the steps are skipped in that case.
bool hasEpc = epc.Length > 0;
Console.WriteLine("EPC bytes: " + (hasEpc ? $"{epcHex} ({epc.Length} bytes)" : "no hex digit pair"));
Console.WriteLine("EPC typed in pairs: " + Util.formatToHexString(args[0]));
Console.WriteLine("Next / previous EPC: " + (hasEpc ? Step(Util.AutoIncrease) + " / " + Step(Util.AutoDecrease) : "no hex digit pair"));
RealTimeTagData tag = new RealTimeTagData { strEpc = epcHex };
Console.WriteLine("Tag read EPC: " + tag.strEpc);

long max = long.Parse(args[2]);
int width = int.Parse(args[3]);
string held = Util.matchMax(args[1], max);
Console.WriteLine($"Digits held to {max}: {held} / width {width}: {Util.matchMax(args[1], max, width)}");
bool hasDigit = held.Length > 0;
// matchMax returns an empty string when no digit is left, and long.Parse would reject an empty
// string.
long value = hasDigit ? long.Parse(held) : 0;
Console.WriteLine($"Stepped within 0..{max}: " + (hasDigit ? $"up {Util.AutoIncrease(value, max)}, down {Util.AutoDecrease(value, max)}" : "no digit left"));
Console.WriteLine($"As {width} hex bytes: " + (hasDigit ? Util.longToHexString(value, width) : "no digit left"));
return 0;

string Step(Action<byte[]> step)
{
    // The step methods change the array in place, so each one works on its own copy and starts
    // from the parsed EPC.
    byte[] copy = (byte[])epc.Clone();
    step(copy);
    return Util.bytesToHexString(copy, copy.Length);
}
