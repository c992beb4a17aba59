UPDATE DbVersion SET Major = 10, Minor = 15, Build = 12801;
