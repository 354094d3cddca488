// Does the Android host's part and no more: starts the app on the stand-in host, launches
// MainActivity as Android would, and prints what the first screen shows.
using Application = Android.App.Application;
using Android.Content;
using Microsoft.Maui.StandIn;
using quaviza;

StandInHost.Start(MauiProgram.CreateMauiApp, () => Application.Context.StartActivity(new Intent(Application.Context, typeof(MainActivity))));
// The greeting shows once the home page has appeared and its favourites count has been read.
Thread.Sleep(3500);
Console.WriteLine(StandInHost.Screen());
