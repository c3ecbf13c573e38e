// Stand-in for the game's stats server: answers the bonus-room check (POST /hcchkbr/) with
// "br;<room>;<start date>", the room and date given on its command line (--room, --start).
using Microsoft.AspNetCore.Builder;

WebApplication app = WebApplication.Create(args);
app.MapPost("/hcchkbr/", () => "br;" + app.Configuration["room"] + ";" + app.Configuration["start"]);
app.Run();
